/*
 * Lists downloadable attachments for a ticket or, when there is no ticket, for a case. With
 * SelfLoad true, the default, it loads them during initialization. A set TicketId queries the
 * ticket service for that ticket's attachments, newest first. Otherwise file storage is queried
 * for files whose parent is CaseId, sorted by Id. With SelfLoad false, the caller supplies
 * AttachmentList.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Tickets;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Components;

public partial class FileDownloadBox
{
    [Inject] private ITicketService _ticketService { get; set; } = default!;
    [Inject] private IFileStoringService FileStoringService { get; set; } = default!;
    [Parameter] public Guid? CaseId { get; set; }
    [Parameter] public Guid? TicketId { get; set; }
    [Parameter] public bool SelfLoad { get; set; } = true;
    /// <summary>
    /// Show "Empty" text if there is no file for downloading.
    /// </summary>
    [Parameter] public bool VisibleEmptyContent { get; set; } = false;
    [Parameter] public GetBlobPaginatedResponse AttachmentList { get; set; } = new();
    private bool Fetching { get; set; } = true;
    protected override async Task OnInitializedAsync()
    {
        // A caller that passes null gets an empty list instead, so the list is never null during
        // rendering.
        AttachmentList ??= new();
        if (SelfLoad)
        {
            await GetAttachmentsById();
        }
    }

    private async Task GetAttachmentsByTicketId()
    {
        var request = new GetTicketAttachmentsRequest
        {
            Sorting = $"CreationTime Desc",
            TicketId = TicketId ?? Guid.Empty
        };
        AttachmentList = await _ticketService.GetTicketAttachmentsPaginatedAsync(request);
        // Cleared only after the response arrives; if the call throws, Fetching stays true.
        Fetching = false;
    }

    private async Task GetAttachmentsById()
    {
        if (TicketId is null)
        {
            var req = new GetBlobWithoutBase64PaginatedRequest()
            {
                Sorting = "Id",
                Filter = new()
                {
                    ParentId = CaseId
                },
            };
            AttachmentList = await FileStoringService.GetPaginatedByParentIdAsync(req);
            Fetching = false;
        }
        else
        {
            await GetAttachmentsByTicketId();
        }

    }
}
