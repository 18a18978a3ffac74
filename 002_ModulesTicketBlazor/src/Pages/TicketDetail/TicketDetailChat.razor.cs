/*
 * Renders the chat history of one ticket as a scrolling, virtualized list of day groups, each
 * headed by a day badge and followed by its messages. GetRows feeds Virtualize by paging the
 * ticket's cases through the case service and mirroring the requested window so that the oldest
 * group comes first. RenderCaseGroup and RenderCase turn each group into the badge plus one card
 * per message. The current user's id, read from storage on init, decides which side each message
 * sits on. The RoleTitle cascade sets the customer and support flags, which choose between a
 * referral card and a chat card. Passing a new Guid to OnRefresh reloads the rows through the
 * captured Virtualize reference.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Modules.Ticket.Blazor.Utilities;
using Blazored.LocalStorage;
using Melvelin.Shared.Auth.Roles;
using System.Net.Http.Json;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using AutoMapper;

namespace Modules.Ticket.Blazor.Pages.TicketDetail
{
    public partial class TicketDetailChat : ComponentBase
    {
        [Inject] private ICaseService _caseService { get; set; } = default!;
        [Inject] private StateService StateService { get; set; } = default!;
        [Inject] private AuthService authService { get; set; } = default!;
        [Parameter] public bool IsCustomer { get; set; } = false;
        [Parameter] public bool IsSupport { get; set; } = false;
        public List<IDisposable> Subscriptions { get; set; } = new List<IDisposable>();
       private IJSObjectReference ScrollNodeRefrence { get; set; }
        [Parameter]
        public Guid TicketId { get; set; }
        [Parameter]
        public EventCallback OnChatRefresh { get; set; }
        /// <summary>
        /// True when the message was written by someone other than the current user; until
        /// OnInitializedAsync has stored UserId, items are compared against null.
        /// </summary>
        private bool GetLeftSide(CaseResponse item)
        {
            return (item.CreatorId != UserId);
        }
        public Guid? UserId { get; set; }

        public object? model { get; set; }
        private GetRolePaginatedResponse RoleResponse { get; set; } = new GetRolePaginatedResponse();
        /// <summary>
        /// Set by the reference capture in BuildRenderTree and read by the OnRefresh setter to
        /// re-query rows.
        /// </summary>
        Virtualize<GetCaseListResponse> virtualizeRef;
        [Parameter]
        public Guid OnRefresh
        {
            get => RefreshId;
            set
            {
                // Only a Guid that differs from the last one triggers a reload, so the parent asks
                // for a refresh by passing a fresh Guid; passing the same value again does
                // nothing.
                if (RefreshId != value)
                {
                    RefreshId = value;
                    // InvokeAsync defers the reload out of the parameter setter; virtualizeRef is
                    // captured during rendering, so a refresh requested before the first render
                    // finds it unset and is skipped: the list loads its rows once it renders.
                    InvokeAsync(async () =>
                    {
                        if (virtualizeRef is null)
                            return;
                        await virtualizeRef.RefreshDataAsync();
                        StateHasChanged();
                        // Reached only after RefreshDataAsync completes without throwing.
                        ToastService.Success("با موفقیت بروزرسانی شد");
                    });
                }
            }
        }
        private Guid RefreshId;
        private string roleTitle;
        /// <summary>
        /// Whenever this cascading value changes, it overwrites the IsCustomer and IsSupport
        /// parameters.
        /// </summary>
        [CascadingParameter]
        public string RoleTitle
        {
            get => roleTitle;
            set
            {
                if (roleTitle != value)
                {
                    roleTitle = value;
                    // These are exact, case-sensitive comparisons, so any other title clears both
                    // flags, and the two flags can never both be true.
                    IsCustomer = roleTitle == "مشتری";
                    IsSupport = roleTitle == "پشتیبان";
                }
            }
        }

        protected override async Task OnInitializedAsync()
        {
            UserId = await authService.GetUserIdFromStorage();
        }

        private void OnRefreshingView()
        {
            OnChatRefresh.InvokeAsync();
        }


        private string FindTodayYesterday(DateTime datetime)
        {
            // Compared against the local DateTime.Now date. A group dated yesterday at 23:00 gets
            // the second label, while one dated two days ago falls through to
            // ConvertDate.GetDayOfWeekPersian.
            if (datetime.Date == DateTime.Now.Date)
                return "امروز";
            else if (datetime.Date == DateTime.Now.Date.AddDays(-1))
                return "دیروز";
            else
                return ConvertDate.GetDayOfWeekPersian(datetime);
        }

        /// <summary>
        /// The server sends the day groups newest first and the list shows them oldest first, so
        /// each window of the list is read from the mirrored place in the server's order and
        /// reversed before it is handed to Virtualize.
        /// </summary>
        private async ValueTask<ItemsProviderResult<GetCaseListResponse>> GetRows(ItemsProviderRequest request)
        {
            // The first read uses Virtualize's window as it is; its TotalCount counts day groups,
            // since each row here is one group.
            var result = await _caseService.GetPaginatedAsync(new GetCaseListPaginatedRequest()
            {
                Sorting = "Id",
                SkipCount = request.StartIndex,
                MaxResultCount = request.Count,
                Filter = new CaseFilter
                {
                    TicketId = TicketId
                }
            });
            // The first answer gives the total; when the mirrored window is not the one just read,
            // that window is read instead.
            var skip = Math.Max((int)result.TotalCount - request.StartIndex - request.Count, 0);
            // Example: with total 10, start 0 and count 4, skip is 6, so rows 6 to 9 are read and,
            // once reversed, become positions 0 to 3. The re-read is skipped when nothing can be
            // shown (count 0 or start at or past the end) or when the window is its own mirror:
            // total 10, start 3 and count 4 give skip 3.
            if (request.Count > 0 && request.StartIndex < result.TotalCount && skip != request.StartIndex)
            {
                // Near the end the window shrinks. With total 10, start 8 and count 4, skip is
                // clamped to 0 and 10-8-0 = 2 rows are read (server rows 0 and 1), which reversed
                // fill positions 8 and 9.
                result = await _caseService.GetPaginatedAsync(new GetCaseListPaginatedRequest()
                {
                    Sorting = "Id",
                    SkipCount = skip,
                    MaxResultCount = (int)result.TotalCount - request.StartIndex - skip,
                    Filter = new CaseFilter
                    {
                        TicketId = TicketId
                    }
                });
            }

            // Reversing puts the mirrored slice in ascending display order, and the total lets
            // Virtualize size its scroll area.
            return new ItemsProviderResult<GetCaseListResponse>(result.Items.Reverse(), (int)result.TotalCount);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // A fixed-height scroll container, which gives Virtualize a viewport to measure
            // visible rows against.
            builder.AddAttribute(1, "style", "height:70vh;overflow-y:scroll;");
            builder.AddAttribute(2, "class", "w-full");
            builder.OpenComponent<Virtualize<GetCaseListResponse>>(3);
            // OverscanCount asks for 10 extra rows beyond the visible ones, and ItemSize is the
            // 100px per-group estimate used before real heights are measured.
            builder.AddComponentParameter(4, "OverscanCount", 10);
            builder.AddComponentParameter(5, "ItemsProvider", new ItemsProviderDelegate<GetCaseListResponse>(GetRows));
            builder.AddComponentParameter(6, "ItemSize", 100f);
            builder.AddComponentParameter(7, "EmptyContent", (RenderFragment)RenderEmptyContent);
            builder.AddComponentParameter(8, "ItemContent",
                (RenderFragment<GetCaseListResponse>)(grouped => content => RenderCaseGroup(content, grouped)));
            builder.AddComponentParameter(9, "Placeholder",
                (RenderFragment<PlaceholderContext>)(context => content =>
                {
                    content.OpenComponent<Spinner>(0);
                    content.CloseComponent();
                }));
            // Stores the Virtualize instance for the OnRefresh setter; it stays null until this
            // first render has run.
            builder.AddComponentReferenceCapture(10, reference => virtualizeRef = (Virtualize<GetCaseListResponse>)reference);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderEmptyContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FlexLayout>(0);
            builder.AddComponentParameter(1, "StyleClass", "mt-8 justify-content-center");
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<Message>(0);
                content.AddComponentParameter(1, "Summery", "برای شروع پیامی ارسال کنید");
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderCaseGroup(RenderTreeBuilder builder, GetCaseListResponse grouped)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "p-1");

            builder.OpenComponent<FlexLayout>(2);
            builder.AddComponentParameter(3, "Vertical", true);
            builder.AddComponentParameter(4, "Align", true);
            builder.AddComponentParameter(5, "StyleClass", "justify-content-center");
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<Badge>(0);
                content.AddComponentParameter(1, "Severity", "secondary");
                content.AddComponentParameter(2, "Value", FindTodayYesterday(grouped.Date));
                content.CloseComponent();
            }));
            builder.CloseComponent();

            // Messages inside a group are reversed as well, flipping the order in which the
            // group's Items arrive.
            foreach (var item in grouped.Items.Reverse())
            {
                builder.OpenComponent<FlexLayout>(7);
                builder.AddComponentParameter(8, "Vertical", true);
                builder.AddComponentParameter(9, "Spacing", 2);
                builder.AddComponentParameter(10, "Align", false);
                builder.AddComponentParameter(11, "StyleClass", "justify-content-between");
                builder.AddComponentParameter(12, "ChildContent", (RenderFragment)(content => RenderCase(content, item)));
                // Keying by case id lets the diff reuse each message's card instance when rows
                // shift, instead of rebuilding cards and rerunning their initialization.
                builder.SetKey(item.Id);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        private void RenderCase(RenderTreeBuilder builder, CaseResponse item)
        {
            // A customer sees a referred message only as a centered ReferedCard, with no chat
            // bubble; non-customers get the referral inside the card instead.
            if (IsCustomer && item.ReferralUser != null)
            {
                builder.OpenComponent<ReferedCard>(0);
                builder.AddComponentParameter(1, "ParentClass", "justify-content-center");
                builder.AddComponentParameter(2, "FromUser", item.CreatorUser);
                builder.AddComponentParameter(3, "ToUser", item?.ReferralUser);
                builder.CloseComponent();
                return;
            }

            builder.OpenElement(4, "div");
            // Messages from others (GetLeftSide true) are pushed to the end, and the user's own
            // messages to the start.
            builder.AddAttribute(5, "class", (GetLeftSide(item) ? "justify-content-end" : "justify-content-start") + " flex w-full");
            builder.OpenComponent<TicketDetailChatCard>(6);
            builder.AddComponentParameter(7, "IsCustomer", IsCustomer);
            builder.AddComponentParameter(8, "IsSupport", IsSupport);
            builder.AddComponentParameter(9, "StyleClass", "w-8");
            builder.AddComponentParameter(10, "CaseItem", item);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
