/*
 * Ticket creation request whose data annotations bound the text fields: Title is required and at
 * most 256 characters, Description at most 500, and OwnerName required and at most 256; the
 * messages come from Validations.Ticket.
 */
using System.ComponentModel.DataAnnotations;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Melvelin.Shared.Models;
using Modules.Ticket.Blazor.Shared;

namespace Modules.Ticket.Tickets;

public class CreateTicketRequest : RequestBase
{
    public CreateTicketRequest() : base("/api/ticket/Ticketing", "/api/ticket/Ticketing", HttpMethod.Post)
    {
    }

    [Required(ErrorMessage = Validations.Ticket.TicketTitle)]
    [MaxLength(256, ErrorMessage = Validations.Ticket.TicketTitleLength)]
    public string Title { get; set; }

    [MaxLength(500, ErrorMessage = Validations.Ticket.DescriptionLength)]
    public string Description { get; set; }

    [Required(ErrorMessage = Validations.Ticket.OwnerName)]
    [MaxLength(256, ErrorMessage = Validations.Ticket.OwnerNameLength)]
    public string OwnerName { get; set; }

    /// <summary>
    /// The Guid ids carry no annotation, so an unset one stays Guid.Empty and still passes
    /// validation.
    /// </summary>
    public Guid LicenseId { get; set; }
    public Guid SystemTypeBaseInfoId { get; set; }
    public Guid TypeBaseInfoId { get; set; }
    public Guid DepartmentBaseInfoId { get; set; }
    public UploadBase64Request UploadFile { get; set; }
}
