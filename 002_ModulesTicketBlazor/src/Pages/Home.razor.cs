using Microsoft.AspNetCore.Components;
using Melvelin.Shared.Auth.Users;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Pages
{
	[Route("/")]
	public partial class Home : ComponentBase
	{
		[Inject]
		private AuthService _authService { get; set; }

		[Inject]
		private NavigationManager navigation { get; set; }

		protected override async Task OnInitializedAsync()
		{
			// A stored token is renewed before the ticket list opens; the list starts at page 1
			// with 30 tickets per bucket.
			var tokenData = await _authService.GetTokenFromStorageAsync();
			if (tokenData != null)
			{
				var result = await _authService.RefreshToken<Models.Acounting.LoginToken>(new RefreshRequest
				{
					AccessToken = tokenData.AccessToken,
					RefreshToken = tokenData.RefreshToken
				});

				if (result != null)
				{
					navigation.NavigateTo("/Ticketing?CurrentPage=1&BucketSize=30");
				}
			}

			// The sign-in page is opened only when no token is stored at all.
			if (tokenData == null)
			{
				navigation.NavigateTo("/login");
			}
		}
	}
}
