using System.ComponentModel.DataAnnotations;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Melvelin.Shared.Models;
using Modules.Ticket.Blazor.Shared;

namespace Modules.Ticket.Cases;

/// <summary>
/// A new message on a ticket: Status holds a CaseStatuses value, Type a CaseType value.
/// </summary>
public class CreateCaseRequest : RequestBase
{
    public CreateCaseRequest() : base("/api/ticket/Cases/create", "/api/ticket/Cases", HttpMethod.Post)
    {
    }

    public Guid TicketId { get; set; }

    [Required(ErrorMessage = Validations.Case.Description)]
    public string Description { get; set; }

    public string Task { get; set; }
    public Guid? ReferralUserId { get; set; }
    public int Status { get; set; }
    public int Type { get; set; }
    public UploadBase64Request UploadFile { get; set; }
}
