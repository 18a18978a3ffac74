/*
 * Renders a form for changing an existing base-info record's title and category, then sends the
 * change through the injected base-info service. Each time parameters arrive, OnParametersSetAsync
 * rebuilds the category list from the BaseInfoStatuses entries whose Id equals EnumId and
 * preselects the one that matches the record. The save button runs Update, which calls
 * UpdateBaseInfo and reports the outcome to the parent through OnClosing as a
 * BaseInfoDialogResponseEnum value cast to int. The close button invokes OnClosing with no value.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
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
	public class EditBaseInfo : ComponentBase
	{
		[Inject] private IBaseInfoService _baseInfoService { get; set; } = null!;
		[Inject] private IEnumerationService _enumsService { get; set; } = null!;

		/// <summary>
		/// Supplied by the parent. The title input writes straight into this instance, so edits
		/// reach the parent's object before any save.
		/// </summary>
		[Parameter] public BaseInfoResponse Model { get; set; } = new();
		[Parameter] public EventCallback<int?> OnClosing { get; set; } = new();
		/// <summary>
		/// Decides which BaseInfoStatuses entries the dropdown offers: only those whose Id equals
		/// this value.
		/// </summary>
		[Parameter] public int EnumId { get; set; }
		private bool IsSaving { get; set; } = false;

		public string ToastSummery { get; set; } = null!;
		public DropdownItem SelectedBaseInfo { get; set; } = new();
		public List<DropdownItem> BaseInfoTypes { get; set; } = new();

		/// <summary>
		/// Sequence numbers are fixed literals because the render diff needs them stable across
		/// renders. Gaps such as 15, 22 and 30 do no harm, since only their constancy and order
		/// matter.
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
						// ValueExpression gives InputText the field identifier it uses to find
						// validation state in the EditForm's EditContext.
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
						// Selected may be null when no listed entry matches the record's EnumId.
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
						// The failure paths in Update report 2 instead of rethrowing, so the
						// button handler sees only an exception from the parent's handling.
						buttons.AddComponentParameter(42, "OnClick", EventCallback.Factory.Create(this, new Func<Task>(Update)));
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
		/// Runs on every parameter set, so the list is cleared before it is refilled; otherwise
		/// entries would repeat.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			Models.Enumeration.GetEnumerationPaginatedRequest request = new()
			{
				Filter = new()
				{
					Id = EnumId
				}
			};
			// Where is deferred, so this filter runs again for the foreach and again for the
			// selection below. With EnumId 4, only the entry with Id 4 survives.
			var baseInfos = typeof(BaseInfoStatuses).GetEnumsAsList().Where(c => c.Id == EnumId);
			BaseInfoTypes.Clear();
			foreach (var item in baseInfos)
			{
				BaseInfoTypes.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Description });
			}

			// Matches Model.EnumId among entries already filtered by EnumId. With EnumId 4, a
			// record whose EnumId is 4 gets that entry preselected, while a record whose EnumId is
			// 7 gets null.
			SelectedBaseInfo = baseInfos.Where(c => c.Id == Model.EnumId).Select(c => new DropdownItem { Id = c.Id.ToString(), Name = c.Description }).FirstOrDefault();

			base.OnParametersSet();
		}

		/// <summary>
		/// A non-null service result shows a toast with the saved title and reports Save. A null
		/// result or any thrown exception, including a parse failure in UpdateBaseInfo, reports
		/// Faild. OnClosing is awaited, so the parent's handling finishes before this task
		/// completes.
		/// </summary>
		public async Task Update()
		{
			try
			{
				var update = await UpdateBaseInfo();
				if (update != null)
				{
					ToastService.Show($"اطلاعات پایه {update.Title} ویرایش شد.");
					await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Save);
				}
				else
					await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Faild);
			}
			catch (Exception ex)
			{
				await OnClosing.InvokeAsync((int)BaseInfoDialogResponseEnum.Faild);
			}

		}

		/// <summary>
		/// Has the same effect as the close button: OnClosing with no value.
		/// </summary>
		public async Task Close()
		{
			await OnClosing.InvokeAsync();
		}

		/// <summary>
		/// Turns the dropdown's string Id back into an int, reversing the ToString used when the
		/// list was built. A null selection passes null to int.Parse, which throws; Update catches
		/// that.
		/// </summary>
		public async Task<BaseInfoResponse?> UpdateBaseInfo()
		{
			var request = new UpdateBaseInfoRequest()
			{
				Id = Model.Id,
				Title = Model.Title,
				EnumId = int.Parse(SelectedBaseInfo?.Id),
			};
			return await _baseInfoService.UpdateAsync(request);
		}
	}
}
