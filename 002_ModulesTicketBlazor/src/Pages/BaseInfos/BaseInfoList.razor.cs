/*
 * Code-behind for the Blazor page at /Base-Info; the framework injects its navigation and
 * base-info services.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Services;

namespace Modules.Ticket.Blazor.Pages.BaseInfos
{
	[Route("/Base-Info")]
	public partial class BaseInfoList
	{
		[Inject]
		private NavigationManager _navigation { get; set; }
		/// <summary>
		/// Injected properties are assigned after construction, so they are unavailable in the
		/// constructor.
		/// </summary>
		[Inject]
		private IBaseInfoService _baseInfoService { get; set; }
	}
}
