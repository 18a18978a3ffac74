/*
 * Menu for one ticket card where each action raises its own callback and then OnClosing, so the
 * parent handles the action and also hides the menu. GoToDetails instead navigates to the ticket's
 * page and carries the list's paging and tab state along in the query string.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Tickets;

namespace Modules.Ticket.Blazor.Components;

public partial class TicketCardMoreMenu
{
	[Parameter]
	public TicketResponse Ticket { get; set; } = new TicketResponse();
	[Parameter]
	public EventCallback OnClosing { get; set; }
	[Parameter]
	public EventCallback OnNewReply { get; set; }
	[Parameter]
	public EventCallback OnCloseTicket { get; set; }
	[Parameter]
	public EventCallback OnCancelTicket { get; set; }
	[Parameter]
	public EventCallback OnRefferTicket { get; set; }
	[Parameter]
	public EventCallback OnEndTicket { get; set; }
	[SupplyParameterFromQuery]
	public string Tab { get; set; } = "All";
	[Parameter]
	public bool IsCustomer { get; set; } = false;
	[SupplyParameterFromQuery]
	public int BucketSize { get; set; } = 0;
	[SupplyParameterFromQuery]
	public int CurrentPage { get; set; } = 0;



	void GoToDetails()
	{
		// Values found in the current address override the query-bound properties, and int.Parse
		// throws if CurrentPage or BucketSize there is not an integer.
		Uri myUri = Router.ToAbsoluteUri(Router.Uri);
		if (Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(myUri.Query).TryGetValue("CurrentPage", out var currentPageValue))
			CurrentPage = int.Parse(currentPageValue);
		if (Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(myUri.Query).TryGetValue("BucketSize", out var bucketSizeValue))
			BucketSize = int.Parse(bucketSizeValue);
        if (Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(myUri.Query).TryGetValue("Tab", out var tabValue))
            Tab = tabValue;
        var url = Router.BaseUri;

        // The indexer overwrites a key that already exists, so a second call, or caller-supplied
        // Queries already holding these keys, takes the current values.
        Queries["CurrentPage"] = CurrentPage;
        Queries["BucketSize"] = BucketSize;
        Queries["Tab"] = Tab;

        // For example, Ticket.Id 5 with CurrentPage=2, BucketSize=10 and Tab=Open gives
        // {BaseUri}Ticketing/5 carrying those three parameters, plus any other entries in Queries.
        string uri = Router.GetUriWithQueryParameters($"{url}Ticketing/{Ticket.Id}", Queries);

        // Passing false makes this a client-side navigation without a full page reload.
        Router.NavigateTo(uri, false);
	}

	void NewReply()
    {


        // Neither callback is awaited, and the action callback is started before OnClosing.
        OnNewReply.InvokeAsync();

        OnClosing.InvokeAsync();
    }

    void NewRefferal()
    {


        OnRefferTicket.InvokeAsync();

        OnClosing.InvokeAsync();
    }

    void NewEnd()
    {


        OnEndTicket.InvokeAsync();

        OnClosing.InvokeAsync();
    }

    void CloseTicket()
	{
		OnCloseTicket.InvokeAsync();

		OnClosing.InvokeAsync();
	}

	void CancelTicket()
	{
		OnCancelTicket.InvokeAsync();

		OnClosing.InvokeAsync();
	}

	int? GetTicketstatus()
	{
		// Returns null when no ticket is set.
		return Ticket?.Status;
	}

   int? GetCaseStatusValue()
    {
        return Ticket?.LastCase.Status;
    }

    /// <summary>
    /// Holds extra query parameters for the details link, and GoToDetails writes into this same
    /// dictionary instance.
    /// </summary>
    [Parameter]
    public Dictionary<string,object> Queries { get; set; } = new Dictionary<string, object>();

	
}
