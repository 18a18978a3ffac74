/*
 * Lock record with audit fields, serial, number, int type and status ids, export time, optional
 * description and a Guid CustomerId. Unlike Customer, LastModifierId and LastModificationTime are
 * non-nullable, so an unmodified lock holds Guid.Empty and DateTime.MinValue there.
 */
using System;

namespace Modules.Ticket.Blazor.Models.Lock;

public class LockInfo
{
    public Guid Id { get; set; }

    public Guid CreatorId { get; set; }

    public DateTime CreationTime { get; set; }

    public Guid LastModifierId { get; set; }

    public DateTime LastModificationTime { get; set; }

    public string ExtraProperties { get; set; }

    public string SearchTerm { get; set; }

    public string ConcurrencyStamp { get; set; }

    public string Serial { get; set; }

    public string Number { get; set; }

    public int TypeEnumerationId { get; set; }

    public int StatusEnumerationId { get; set; }

    public DateTime ExportTime { get; set; }

    public string? Description { get; set; }

    public Guid CustomerId { get; set; }
}
