/*
 * Customer record inherited by CreateCustomerRequest, UpdateCustomerRequest and CustomerResponse:
 * identity, creator and modifier audit fields, extra properties, search term, concurrency stamp,
 * contact details, an int status id and a UserId. Those derived types declare no constructors, so
 * they rely on the parameterless one here to compile and be created empty.
 */
using System;

namespace Modules.Ticket.Blazor.Models.Customer;

public class Customer
{
    public Customer()
    {
    }

    /// <summary>
    /// Copies each argument into the property of the same name; SmsEnable has no parameter, so an
    /// instance built here keeps SmsEnable false, while tel and phoneNumber may be null.
    /// </summary>
    public Customer(Guid id, Guid creatorId, DateTime creationTime, Guid? lastModifierId, DateTime? lastModificationTime, string extraProperties, string searchTerm, string concurrencyStamp, string title, string agentTitle, string? tel, string address, string email, string description, int statusEnumerationId, Guid userId, string? phoneNumber)
    {
        Id = id;
        CreatorId = creatorId;
        CreationTime = creationTime;
        LastModifierId = lastModifierId;
        LastModificationTime = lastModificationTime;
        ExtraProperties = extraProperties;
        SearchTerm = searchTerm;
        ConcurrencyStamp = concurrencyStamp;
        Title = title;
        AgentTitle = agentTitle;
        Tel = tel;
        Address = address;
        Email = email;
        Description = description;
        StatusEnumerationId = statusEnumerationId;
        UserId = userId;
        PhoneNumber = phoneNumber;
    }

    public Guid Id { get; set; }

    public Guid CreatorId { get; set; }

    public DateTime CreationTime { get; set; }

    /// <summary>
    /// LastModifierId and LastModificationTime are nullable, unlike CreatorId and CreationTime, so
    /// both may be absent.
    /// </summary>
    public Guid? LastModifierId { get; set; }

    public DateTime? LastModificationTime { get; set; }

    public string ExtraProperties { get; set; }

    public string SearchTerm { get; set; }

    public string ConcurrencyStamp { get; set; }

    public string Title { get; set; }

    public string AgentTitle { get; set; }

    public string? Tel { get; set; }

    public string Address { get; set; }

    public string Email { get; set; }

    public string Description { get; set; }

    public int StatusEnumerationId { get; set; }

    public string? PhoneNumber { get; set; }

    public bool SmsEnable { get; set; }

    public Guid UserId { get; set; }
}
