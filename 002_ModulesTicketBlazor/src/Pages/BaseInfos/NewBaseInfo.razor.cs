/*
 * Renders a form for entering a new base-info record's title and category, and sends it through
 * the injected base-info service as a create request holding one item. OnInitializedAsync fills
 * the category dropdown once, using the BaseInfoStatuses entries whose Id equals EnumId, and
 * preselects the first of them. The save button runs Create, which marks the component as saving,
 * awaits CreateBaseInfo and reports Save or Faild to the parent through OnClosing. The close
 * button invokes OnClosing with no value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Blazor.Shared.Components;
using Modules.Ticket.BaseInfos;
using System.Linq.Expressions;

namespace Modules.Ticket.Blazor.Pages.BaseInfos
{
	public class NewBaseInfo : ComponentBase
	{
		[Inject] private IBaseInfoService _baseInfoService { get; set; } = null!;
		[Inject] private IEnumerationService _enumsService { get; set; } = null!;
		/// <summary>
		/// Not a parameter: each component instance starts with an empty record, and the title
		/// input fills it in.
		/// </summary>
		public BaseInfo Model { get; set; } = new();

		public List<DropdownItem> BaseInfoTypes { get; set; } = new();
		public DropdownItem SelectedBaseInfo { get; set; } = new();
		[Parameter] public int EnumId { get; set; }
		[Parameter] public EventCallback<int?> OnClosing { get; set; } = new();

		private bool IsSaving { get; set; } = false;

		/// <summary>
		/// Sequence numbers must stay fixed literals so the render diff can match frames between
		/// renders.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<EditForm>(0);
			builder.AddComponentParameter(1, "Model", Model);
			builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => form =>
			{
				form.OpenComponent<FlexLayout>(3);
				form.AddComponentParameter(4, "Vertical", true);
				form.AddComponentParameter(5, "Align", false);
				form.AddComponentParameter(6, "Spacing", 3);
				form.AddAttribute(7, "ChildContent", (RenderFragment)(body =>
				{
					body.OpenComponent<FlexLayout>(8);
					body.AddComponentParameter(9, "Vertical", true);
					body.AddComponentParameter(10, "Align", false);
					body.AddAttribute(11, "ChildContent", (RenderFragment)(titleRow =>
					{
						titleRow.OpenElement(12, "div");
						titleRow.AddAttribute(13, "class", "tw-flex-none tw-pl-2 tw-text-[12px] tw-text-[#6C757D]");
						titleRow.AddContent(14, "عنوان");
						titleRow.CloseElement();
						titleRow.OpenComponent<InputText>(16);
						titleRow.AddComponentParameter(17, "class", "text-input tw-w-full form-input");
						titleRow.AddComponentParameter(18, "id", "title");
						titleRow.AddComponentParameter(19, "Value", Model.Title);
						titleRow.AddComponentParameter(20, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Title = value));
						// Lets InputText find the field identifier it needs for validation state
						// in the form's EditContext.
						titleRow.AddComponentParameter(21, "ValueExpression", (Expression<Func<string>>)(() => Model.Title));
						titleRow.CloseComponent();
					}));
					body.CloseComponent();

					body.OpenComponent<FlexLayout>(23);
					body.AddComponentParameter(24, "Vertical", true);
					body.AddComponentParameter(25, "Align", false);
					body.AddAttribute(26, "ChildContent", (RenderFragment)(categoryRow =>
					{
						categoryRow.OpenElement(27, "div");
						categoryRow.AddAttribute(28, "class", "tw-flex-none tw-pl-2 tw-text-[12px] tw-text-[#6C757D]");
						categoryRow.AddContent(29, "دسته ی مرتبط");
						categoryRow.CloseElement();
						categoryRow.OpenComponent<DropDown>(31);
						categoryRow.AddComponentParameter(32, "SelectItemClass", "text-input tw-w-full form-input ");
						categoryRow.AddComponentParameter(33, "Items", BaseInfoTypes);
						// The entry preselected by OnInitializedAsync, or null when no entry has
						// Id equal to EnumId.
						categoryRow.AddComponentParameter(34, "Selected", SelectedBaseInfo);
						categoryRow.AddComponentParameter(35, "SelectedChanged", EventCallback.Factory.Create<DropdownItem>(this, value => SelectedBaseInfo = value));
						categoryRow.CloseComponent();
					}));
					body.CloseComponent();

					body.AddMarkupContent(36, "<hr>");

					body.OpenComponent<FlexLayout>(37);
					body.AddComponentParameter(38, "StyleClass", "mt-2");
					body.AddAttribute(39, "ChildContent", (RenderFragment)(buttons =>
					{
						buttons.OpenComponent<Button>(40);
						buttons.AddComponentParameter(41, "Value", "ذخیره");
						buttons.AddComponentParameter(42, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(Create)));
						// Bound to IsSaving, so while Create awaits the service the button shows
						// as loading and ignores clicks. ComponentBase re-renders after the
						// handler's synchronous part, before the await finishes.
						buttons.AddComponentParameter(43, "Disabled", IsSaving);
						buttons.AddComponentParameter(44, "Loading", IsSaving);
						buttons.CloseComponent();
						buttons.OpenComponent<Button>(46);
						buttons.AddComponentParameter(47, "Severity", "secondary");
						buttons.AddComponentParameter(48, "Value", "بستن");
						// Invoked without an argument, so the parent receives null instead of a
						// dialog result.
						buttons.AddComponentParameter(49, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(() => OnClosing.InvokeAsync())));
						buttons.CloseComponent();
					}));
					body.CloseComponent();
				}));
				form.CloseComponent();
			}));
			builder.CloseComponent();
		}

		/// <summary>
		/// A non-null result shows a toast with the new title and reports Save. A null result or
		/// any thrown exception, including one raised while reading a missing selection, reports
		/// Faild.
		/// </summary>
		public async Task Create()
		{
			// Set before the first await, so the re-render that follows the synchronous part
			// already shows the button as busy.
			IsSaving = true;
			try
			{
				var result = await CreateBaseInfo();

				if (result != null)
				{
					ToastService.Show($"اطلاعات پایه {result.Title} ایجاد شد.");
					await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Save);
				}
				else
				{
					await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Faild);
				}

			}
			catch (Exception ex)
			{
				await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Faild);
			}
			finally
			{
				// Cleared on every outcome, so a failed save leaves the button usable.
				IsSaving = false;
			}
		}
		/// <summary>
		/// Runs once per instance, so a later change to EnumId does not rebuild the list.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			Models.Enumeration.GetEnumerationPaginatedRequest request = new()
			{
				Filter = new()
				{
					Id = EnumId
				}
			};
			// A deferred query, evaluated again by the foreach and again by the selection below.
			var baseInfos = typeof(BaseInfoStatuses).GetEnumsAsList().Where(c => c.Id == EnumId);
			BaseInfoTypes.Clear();
			foreach (var item in baseInfos)
			{
				BaseInfoTypes.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Description });
			}

			// Both filters test EnumId, so the result is the first listed entry, or null when none
			// matched. With EnumId 2, the first entry whose Id is 2 is shown as selected.
			SelectedBaseInfo = baseInfos.Where(c => c.Id == EnumId).Select(c => new DropdownItem { Id = c.Id.ToString(), Name = c.Description }).FirstOrDefault();

			base.OnParametersSet();
		}
		/// <summary>
		/// Wraps the single record in a list because the create request carries a collection.
		/// EnumId comes from parsing the dropdown's string Id back to an int, and a null
		/// SelectedBaseInfo makes reading Id throw.
		/// </summary>
		public async Task<BaseInfoResponse?> CreateBaseInfo()
		{
			List<BaseInfo> baseInfos = new List<BaseInfo>();
			baseInfos.Add(new BaseInfo()
			{
				Title = Model.Title,
				EnumId = int.Parse(SelectedBaseInfo.Id),
			});

			var request = new CreateBaseInfoRequest()
			{
				BaseInfos = baseInfos
			};

			return await _baseInfoService.CreateAsync(request);
		}
		/// <summary>
		/// Sends Model's Id and Title, with the parsed category, to the service's update call and
		/// returns its result as it stands.
		/// </summary>
		public async Task<BaseInfoResponse?> UpdateBaseInfo()
		{
			var request = new UpdateBaseInfoRequest()
			{
				Id = Model.Id,
				Title = Model.Title,
				EnumId = int.Parse(SelectedBaseInfo.Id),
			};

			return await _baseInfoService.UpdateAsync(request);
		}
	}
}
