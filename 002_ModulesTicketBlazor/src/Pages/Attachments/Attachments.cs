/*
 * Lists attachments as a wrapping row of AttachmentCard components, one per item. The parent
 * either passes the list in, or passes null and the list is loaded once on initialization. That
 * load goes by ticket when TicketId is set, and otherwise by CaseId as the blob parent. Fetching
 * keeps the empty-list message hidden until a load has finished or a supplied list was accepted.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Tickets;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Pages.Attachments
{
	public class Attachments : ComponentBase
	{
		[Inject]
		private ITicketService _ticketService { get; set; }
		[Inject]
		private IFileStoringService FileStoringService { get; set; }
		[Parameter]
		public GetBlobPaginatedResponse AttachmentList { get; set; } = new GetBlobPaginatedResponse();
		[Parameter]
		public Guid? CaseId { get; set; }
		[Parameter]
		public Guid? TicketId { get; set; }

		bool Fetching { get; set; } = true;

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<FlexLayout>(0);
			builder.AddComponentParameter(1, "Spacing", 4);
			builder.AddComponentParameter(2, "StyleClass", "flex-lg-wrap");
			builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
			{
				// Cards are shown as soon as there are items. With no items, the info message
				// appears only once Fetching is false, so nothing is shown while a load is in
				// progress.
				if (AttachmentList.Items.Count > 0)
				{
					foreach (var item in AttachmentList.Items)
					{
						content.OpenComponent<AttachmentCard>(4);
						content.AddComponentParameter(5, "Item", item);
						content.CloseComponent();
					}
				}
				else if (!Fetching)
				{
					content.OpenComponent<FlexLayout>(6);
					content.AddComponentParameter(7, "StyleClass", "w-full justify-content-center");
					content.AddComponentParameter(8, "ChildContent", (RenderFragment)(message =>
					{
						message.OpenComponent<Message>(9);
						message.AddComponentParameter(10, "Severity", "info");
						message.AddComponentParameter(11, "Summery", "پیوستی در حاضر وجود ندارد");
						message.CloseComponent();
					}));
					content.CloseComponent();
				}
			}));
			builder.CloseComponent();
		}

		protected override async Task OnInitializedAsync()
		{
			// A supplied list is shown as it is; without one the attachments are fetched here.
			if (AttachmentList is null)
			{
				AttachmentList = new();
				await GetAttachmentsById();
			}
			else
				Fetching = false;
		}
		/// <summary>
		/// Lists the newest attachments first. TicketId ?? default only matters if this is called
		/// without a TicketId, and GetAttachmentsById calls it only when one is set.
		/// </summary>
		async Task GetAttachmentsByTicketId()
		{
			var req = new GetTicketAttachmentsRequest()
			{
				Sorting = "CreationTime Desc",
				TicketId = TicketId ?? default
			};
			AttachmentList = await _ticketService.GetTicketAttachmentsPaginatedAsync(req);
			Fetching = false;
		}
		async Task GetAttachmentsById()
		{
			// A TicketId takes precedence: with one, the ticket service is asked, and without one,
			// blobs whose parent is CaseId are listed, sorted by Id.
			if(!TicketId.HasValue)
			{
			var req = new GetBlobWithoutBase64PaginatedRequest() {
			Sorting = nameof(BlobResponse.Id),
				Filter = new BlobFilter()
			{
				ParentId = CaseId
			}		};
			AttachmentList = await FileStoringService.GetPaginatedByParentIdAsync(req);
			Fetching = false;
			}
			else
			{
				await GetAttachmentsByTicketId();
			}
		}
	}
}
