/*
 * Renders one chat message as a bubble: an inline style block, an optional referral card, a header
 * with the sender and time, the message text and the case's file download box. On init it reads
 * the current user's id and then loads the message's ticket through the ticket service, so the
 * header can show the ticket's license title. Until those awaits finish, the card renders with a
 * null UserId and whatever Ticket it was given. The bubble's class and the sender labels depend on
 * whether the viewer is a customer and on the role titles of the message's creator.
 */
using Modules.Ticket.Cases;
using Modules.Ticket.Tickets;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Utilities;
using System.Globalization;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Melvelin.Shared.FileStoring.AbpBlobs;

namespace Modules.Ticket.Blazor.Pages.TicketDetail
{
    public partial class TicketDetailChatCard : ComponentBase
    {
        /// <summary>
        /// Emitted as markup at the top of every card, so each rendered message carries its own
        /// copy of these classes; leftsidechat and rightsidechat differ only in corner rounding and
        /// background.
        /// </summary>
        private const string ChatCardStyles =
            "<style>\r\n" +
            "    .leftsidechat {\r\n" +
            "        border-radius: 0.5rem 0.5rem 0.5rem 0;\r\n" +
            "        background: #DEE2E6;\r\n" +
            "        padding: 1rem;\r\n" +
            "        margin: 1rem;\r\n" +
            "    }\r\n\r\n" +
            "    .rightsidechat {\r\n" +
            "        border-radius: 0.5rem 0.5rem 0 0.5rem;\r\n" +
            "        background: #DCF2FA;\r\n" +
            "        padding: 1rem;\r\n" +
            "        margin: 1rem;\r\n" +
            "    }\r\n\r\n" +
            "    .chat-body {\r\n" +
            "        flex: 1;\r\n" +
            "        padding: 10px;\r\n" +
            "        overflow-y: auto;\r\n" +
            "    }\r\n" +
            "</style>\r\n";

        [Parameter]
        public bool IsCustomer { get; set; } = false;
        [Parameter]
        public bool IsSupport { get; set; } = false;
        [Parameter]
        public CaseResponse CaseItem { get; set; } = new CaseResponse();
        [Parameter]
        public TicketResponse? Ticket { get; set; }
        [Inject] private ITicketService _ticketService { get; set; } = default!;
        [Inject] private AuthService authService { get; set; } = default!;
        public bool AttachmentDialogVisibility { get; set; } = false;
        public GetBlobPaginatedResponse Attachments { get; set; } = new GetBlobPaginatedResponse();
        private void AttachmentDialogToggle()
        {
            AttachmentDialogVisibility = !AttachmentDialogVisibility;
        }
        [Parameter]
        public string Style { get; set; }
        [Parameter]
        public string StyleClass { get; set; }
        /// <summary>
        /// Same rule as the chat list: messages from anyone but the current user get the
        /// leftsidechat class.
        /// </summary>
        private bool GetLeftSide(CaseResponse item)
        {

            return (item.CreatorId != UserId);
        }
        public Guid? UserId { get; set; }
        protected override async Task OnInitializedAsync()
        {
            UserId = await authService.GetUserIdFromStorage();
            // Runs after UserId is set; CaseItem must already hold the case passed in, since its
            // TicketId selects the ticket to load.
            await LoadTicket(CaseItem);
        }

        private async Task LoadTicket(CaseResponse item)
        {
            try
            {
                // An exception here is caught and leaves Ticket as it was, so license titles
                // render from that value or as null; StateHasChanged re-renders either way.
                Ticket = await _ticketService.GetAsync(new GetTicketByIdRequest { Id = item.TicketId });
            }
            catch (Exception ex)
            {
            }
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, ChatCardStyles);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "style", Style);
            // StyleClass is prepended as given; when it is null, the class starts with a space.
            builder.AddAttribute(3, "class", StyleClass + " " + (GetLeftSide(CaseItem) ? "leftsidechat" : "rightsidechat"));

            // The counterpart of the chat list's customer branch: non-customer viewers see the
            // referral at the top of the bubble, and the message still renders below it.
            if (!IsCustomer && CaseItem.ReferralUser != null)
            {
                builder.OpenComponent<ReferedCard>(4);
                builder.AddComponentParameter(5, "ParentClass", "mr-0 mt-0 m-2");
                builder.AddComponentParameter(6, "FromUser", CaseItem?.CreatorUser);
                builder.AddComponentParameter(7, "ToUser", CaseItem?.ReferralUser);
                builder.CloseComponent();
            }

            builder.OpenComponent<FlexLayout>(8);
            builder.AddComponentParameter(9, "Spacing", 4);
            builder.AddComponentParameter(10, "Align", false);
            builder.AddComponentParameter(11, "StyleClass", "justify-content-between");
            builder.AddComponentParameter(12, "ChildContent", (RenderFragment)RenderHeader);
            builder.CloseComponent();

            builder.OpenComponent<FlexLayout>(13);
            builder.AddComponentParameter(14, "Spacing", 4);
            builder.AddComponentParameter(15, "StyleClass", "chat-body");
            builder.AddComponentParameter(16, "ChildContent", (RenderFragment)(content =>
                AddLabel(content, 0, CaseItem.Description)));
            builder.CloseComponent();

            builder.OpenComponent<FileDownloadBox>(17);
            builder.AddComponentParameter(18, "CaseId", (Guid?)CaseItem.Id);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void RenderHeader(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FlexLayout>(0);
            builder.AddComponentParameter(1, "Spacing", 2);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)RenderSender);
            builder.CloseComponent();

            builder.OpenComponent<FlexLayout>(3);
            builder.AddComponentParameter(4, "Spacing", 2);
            builder.AddComponentParameter(5, "StyleClass", "flex-lg-row-reverse");
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)RenderTimeAndTask);
            builder.CloseComponent();
        }

        private void RenderSender(RenderTreeBuilder builder)
        {
            if (IsCustomer)
            {
                // For a customer viewer, any creator role containing the support title marks the
                // sender as support: a bold fixed label followed by the creator's name.
                if (CaseItem.RolesTitle.Any(r => r.Contains("پشتیبان")))
                {
                    AddLabel(builder, 0, "پشتیبانی", styleClass: "font-bold");
                    AddLabel(builder, 10, CaseItem?.CreatorUser, style: "font-weight:400;");
                    return;
                }

                // Any other sender is shown to a customer as the ticket's license title, which is
                // null until LoadTicket succeeds, followed by the creator's name.
                AddLabel(builder, 20, Ticket?.License?.Title, styleClass: "font-bold");
                AddLabel(builder, 30, CaseItem?.CreatorUser, style: "font-weight:400;");
                return;
            }

            // For non-customer viewers the rule flips: a creator with a customer role is labelled
            // by the license title.
            if (CaseItem.RolesTitle.Any(r => r.Contains("مشتری")))
            {
                AddLabel(builder, 40, Ticket?.License?.Title, styleClass: "font-bold");
                AddLabel(builder, 50, CaseItem?.CreatorUser, style: "font-weight:400;");
                return;
            }

            // Otherwise only the creator's name is shown, in bold.
            AddLabel(builder, 60, CaseItem?.CreatorUser, styleClass: "font-bold");
        }

        private void RenderTimeAndTask(RenderTreeBuilder builder)
        {
            builder.OpenComponent<FlexLayout>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(content =>
            {
                // Time and date are formatted with the fa-IR culture rather than the current
                // culture, giving HH:mm, a comma, then yyyy/MM/dd.
                AddLabel(content, 0, CaseItem.CreationTime.ToString("HH:mm", new CultureInfo("fa-IR")), style: "font-weight:400;");
                content.AddMarkupContent(10, "<span>,</span>");
                AddLabel(content, 20, CaseItem.CreationTime.ToString("yyyy/MM/dd", new CultureInfo("fa-IR")), style: "font-weight:400;");
            }));
            builder.CloseComponent();

            // The task reference and its separating comma appear only when the case has a Task.
            if (CaseItem.Task != null)
            {
                builder.AddMarkupContent(2, "<span>,</span>");
                AddLabel(builder, 10, "شماره تسک " + CaseItem.Task, style: "font-weight:400; color:#0087B8 !important;");
            }
        }

        /// <summary>
        /// Uses sequence through sequence+3 for the component and its three parameters, which is
        /// why callers space their sequence numbers 10 apart. Value is always set, even when null,
        /// while StyleClass and Style are added only when given.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string? value, string? styleClass = null, string? style = null)
        {
            builder.OpenComponent<Label>(sequence);
            if (styleClass != null)
                builder.AddComponentParameter(sequence + 1, "StyleClass", styleClass);
            if (style != null)
                builder.AddComponentParameter(sequence + 2, "Style", style);
            builder.AddComponentParameter(sequence + 3, "Value", value);
            builder.CloseComponent();
        }
    }
}
