/*
 * Signs a user in from the login form: the entered credentials go through the auth service, and a
 * success toast and a jump to the first page of the ticket list follow. A failed attempt shows an
 * error box and keeps the user on this page.
 */
using Microsoft.AspNetCore.Components;
using Blazored.LocalStorage;
using System.Threading.Tasks;
using Modules.Ticket.Blazor.Models.Acounting;
using Melvelin.Shared.Net.Http;
using Modules.Ticket.Blazor.Services;
using System.Text.Json;

namespace Modules.Ticket.Blazor.Pages
{
	[Route("/Login")]
	[Layout(typeof(Layout.LoginLayout))]
	public partial class Login
	{
		[Inject]
		private NavigationManager navigation { get; set; }

		[Inject]
		private ILocalStorageService _localStorage { get; set; }

		[Inject]
		private AuthService accountService { get; set; }

		[Inject] private IHttpClientService httpClientService { get; set; }

		private UserLoginInfo UserInfo = new();

		public bool ShowToast { get; set; }

		public bool Pending { get; set; }

		public string ToastSummery { get; set; }

		private async Task LoginHandler()
		{
			// Pending is raised before the awaited call and lowered in both branches.
			Pending = true;

			// UserInfo holds the values entered in the form.
			var result = await accountService.Login<Models.Login.LoginResultModel>(UserInfo);

			if (result.IsSuccess)
			{
				ToastSummery = "ورود با موفقیت انجام شد";

				ToastService.Success(ToastSummery);

				Pending = false;

				// These query values match the start page: page 1, bucket size 30.
				navigation.NavigateTo("/Ticketing?CurrentPage=1&BucketSize=30");
			}
			else
			{
				ToastSummery = "نام کاربری و یا رمز عبور صحیح نمی باشد";
				MessageBox.Error(ToastSummery);
				Pending = false;
			}
		}
	}
}
