/*
 * Note text linked to a customer; CustomerName starts with a fixed default, so it is never null.
 */
using System;

namespace Modules.Ticket.Blazor.Models.Note;

public class Note
{
	public int Id { get; set; }
	public Guid CustomerId { get; set; }
	public string Message { get; set; }
	public string CreateDate { get; set; }
	public string CustomerName { get; set; } = "کاربر نمونه";
}
