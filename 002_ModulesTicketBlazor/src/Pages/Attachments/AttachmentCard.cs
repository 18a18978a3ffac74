/*
 * Shows one stored file as a card with its name and a download control, and turns a click into a
 * browser download. DownloadAsync asks the file storing service for the blob by the card's Item
 * Id. It then passes the returned name and base64 text to the JavaScript function
 * downloadBase64File. Besides Item, the render reads only IsDownloading, which is set before the
 * request and cleared afterward, so a spinner replaces the button while the request runs.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Pages.Attachments
{
	public class AttachmentCard : ComponentBase
	{
		[Inject]
		private IJSRuntime JS { get; set; }

		[Parameter]
		public BlobResponse Item { get; set; } = new BlobResponse();
		[Inject]
		private IFileStoringService FileStoringService { get; set; }


		public ElementReference DownloadLinkRef { get; set; }
		/// <summary>
		/// BuildRenderTree reads this to choose between the download button and the spinner, and
		/// only DownloadAsync changes it.
		/// </summary>
		public bool IsDownloading { get; set; }
		private string base64 { get; set; }
		private string fileName { get; set; }
		private string contentType { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "border-round-md shadow-1 p-2 align-content-center");
			builder.AddAttribute(2, "style", "background:#F8F9FA;");
			builder.OpenComponent<FlexLayout>(3);
			builder.AddComponentParameter(4, "Spacing", 4);
			builder.AddComponentParameter(5, "Style", "max-height:1.2rem;");
			builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenComponent<FlexLayout>(7);
				content.AddComponentParameter(8, "Spacing", 2);
				content.AddComponentParameter(9, "Vertical", true);
				content.AddComponentParameter(10, "StyleClass", "multiline-ellipsis_1");
				content.AddComponentParameter(11, "ChildContent", (RenderFragment)(label =>
				{
					label.OpenComponent<Label>(12);
					label.AddComponentParameter(13, "Style", "font-weight:700;");
					label.AddComponentParameter(14, "Value", Item.FileName);
					label.CloseComponent();
				}));
				content.CloseComponent();
				content.OpenElement(16, "div");
				// While a download runs the button is not rendered at all, so it cannot be clicked
				// again until the download ends.
				if (!IsDownloading)
				{
					content.OpenElement(17, "button");
					// The handler goes through EventCallback, so Blazor re-renders when
					// DownloadAsync first awaits, which shows the spinner, and again when it
					// finishes, which brings back the button.
					content.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => DownloadAsync())));
					content.AddAttribute(19, "disabled", IsDownloading);
					content.OpenComponent<DownloadIcon>(20);
					content.AddComponentParameter(21, "Width", 20);
					content.AddComponentParameter(22, "Color", "#6C757D");
					content.CloseComponent();
					content.CloseElement();
				}
				else
				{
					content.OpenComponent<Spinner>(23);
					content.AddComponentParameter(24, "Color", "#06a7e1");
					content.AddComponentParameter(25, "Width", 20);
					content.CloseComponent();
				}
				content.CloseElement();
			}));
			builder.CloseComponent();
			builder.CloseElement();
		}

		private async Task DownloadAsync()
		{
			IsDownloading = true;
			try
			{
				var downloadFile = new DownloadFileByNameRequest();
				downloadFile.Id = Item.Id;
				var response = await FileStoringService.DownloadAsync(downloadFile);
				base64 = response.BlobBase64;
				contentType = response.FileType;
				fileName = response.FileName;
				// The download name comes from the service response, not from Item.FileName.
				await JS.InvokeVoidAsync("downloadBase64File", fileName, base64);
			}
			finally
			{
				// This is cleared in finally, so a failed request or script call still brings the
				// button back, and the exception still propagates.
				IsDownloading = false;
			}
		}

	}
}
