using Microsoft.AspNetCore.Components;

namespace Modules.Ticket.Blazor.Pages.TicketDetail
{
	public partial class ReferedCard
	{
		[Parameter]
		public string ParentClass { get; set; } = "";
		[Parameter]
		public string BadgeClass { get; set; } = "";
		[Parameter]
		public string Value { get; set; } = "";
		[Parameter]
		public bool AutoGenerateContent { get; set; } = true;

		[Parameter]
		public string FromUser { get; set; } = "fromUser";
		[Parameter]
		public string ToUser { get; set; } = "ToUser";

		/// <summary>
		/// Unless AutoGenerateContent is false, the badge text is built from FromUser and ToUser and
		/// replaces any Value passed in. This runs once at initialization, so later changes to
		/// either user do not update the text.
		/// </summary>
		protected override void OnInitialized()
		{
			if (AutoGenerateContent)
				Value = GetContentGenerated();
			this.StateHasChanged();
		}

		string GetContentGenerated()
		{
			return $"تیکت توسط { FromUser } به { ToUser } ارجاع داده شد.";
		}
	}
}
