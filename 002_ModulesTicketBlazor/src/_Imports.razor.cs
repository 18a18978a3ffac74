using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.WebAssembly.Http;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared.Components;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Components.WebAssembly.Components;
using Melvelin.Ticketing.Core.Shared.Ticketing.Categories;
using Melvelin.Ticketing.Core.Shared.Ticketing.Departments;
using Microsoft.AspNetCore.Authorization;
using Melvelin.Ticketing.Core.Application.Contracts.Permissions;
using Modules.Ticket.Blazor.Pages;
using Melvelin.Ticketing.Core.Shared.Ticketing.Tickets;
using Newtonsoft.Json;
using Modules.Ticket.Blazor.Layout;

namespace Modules.Ticket.Blazor
{
    /// <summary>
    /// Holds only the shared using directives for the Razor files, so it renders nothing.
    /// </summary>
    public class _Imports : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
