/*
 * Renders one support ticket as a card in a list, building its Blazor render tree by hand and
 * showing the code, title, status badges, license details, the creation time in the Persian
 * calendar and the current owner. The card's menu only sets visibility flags, and those flags open
 * the confirmation, message or referral dialogs declared in BuildRenderTree. Confirming a dialog
 * runs CloseTicket, CancelTicket or EndTicket, which call the ticket and case services and then
 * RefreshTicket so the parent can reload. Each dialog's VisibilityChanged callback writes its flag
 * back, so the handlers and the render tree share these flags as their state. Double-clicking the
 * card navigates to the ticket page and carries the list's CurrentPage, BucketSize and Tab over
 * from the current URL.
 */
using AutoMapper.Configuration.Annotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.WebUtilities;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Modules.Ticket.Licenses;
using Modules.Ticket.Tickets;
using Melvelin.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Cases = Modules.Ticket.Cases;
namespace Modules.Ticket.Blazor.Components
{
    /// <summary>
    /// One instance renders one ticket, and every action in it targets Ticket.Id. RenderCardBody,
    /// RenderColumns and the other Render methods fill in nested fragments, and each of them reads
    /// the current field values when it is rendered.
    /// </summary>
    public class TicketCard : ComponentBase
    {
        /// <summary>
        /// Defaults to an empty response, so the card has an object to read before the parent
        /// supplies a real ticket.
        /// </summary>
        [Parameter]
        public TicketResponse Ticket { get; set; } = new TicketResponse();

        /// <summary>
        /// Invoked first by RefreshTicket after a successful action. When the parent binds nothing,
        /// InvokeAsync completes without doing anything.
        /// </summary>
        [Parameter]
        public EventCallback OnRefresh { get; set; }

        /// <summary>
        /// Invoked second by RefreshTicket, right after OnRefresh.
        /// </summary>
        [Parameter]
        public EventCallback OnClosing { get; set; }

        /// <summary>
        /// Raised with the whole current Ticket. The attachment button that raises it is only
        /// rendered when Ticket.TicketAttachments is greater than zero.
        /// </summary>
        [Parameter]
        public EventCallback<TicketResponse> OnAttachmentsClicked { get; set; }


        /// <summary>
        /// Applied as the inline style attribute of the outer article element.
        /// </summary>
        [Parameter]
        public string Style { get; set; }

        /// <summary>
        /// Placed in front of the fixed utility class list on the article element, separated from
        /// it by a space.
        /// </summary>
        [Parameter]
        public string StyleClass { get; set; }

        /// <summary>
        /// Not a parameter. The menu's reply action sets it to true, and OnNewMessageDialogClose or
        /// the dialog's own VisibilityChanged clears it.
        /// </summary>
        public bool NewMessageDialogVisibility { get; set; }

        /// <summary>
        /// Unlike the other dialog flags, this one is a parameter, so a value supplied by the
        /// parent is applied again each time the parent sets parameters. The component also writes
        /// it locally, from the menu and from OnNewReferralDialogClose.
        /// </summary>
        [Parameter]
        public bool NewReferralDialogVisibility { get; set; }

        /// <summary>
        /// Set to true by the eye button in the card corner and bound to the quick-detail dialog,
        /// which writes false back when it closes.
        /// </summary>
        public bool DetailVisibility { get; set; }

        /// <summary>
        /// Each of these three flags drives exactly one Confirmation dialog: close, cancel and end,
        /// in that order.
        /// </summary>
        public bool CloseTicketConfirmationVisibility { get; set; }
        public bool CancelTicketConfirmationVisibility { get; set; }
        public bool EndTicketConfirmationVisibility { get; set; }

        /// <summary>
        /// Chooses which new-message component and dialog header are used. It also hides the
        /// license badge and the license line, which only staff see.
        /// </summary>
        [Parameter]
        public bool IsCustomer { get; set; }

        [Parameter]
        public bool ReferraTab { get; set; }

        /// <summary>
        /// Bound to the overlay panel. The legend button toggles it, and both the menu's OnClosing
        /// and the overlay's VisibilityChanged set it back.
        /// </summary>
        [Parameter]
        public bool ShowMoreMenu { get; set; }

        /// <summary>
        /// Filled from the query string by the framework. ShowDetails also parses it again from the
        /// live URL before navigating.
        /// </summary>
        [SupplyParameterFromQuery]
        public int BucketSize { get; set; }

        [SupplyParameterFromQuery]
        public int CurrentPage { get; set; }

        /// <summary>
        /// Casts the numeric status to TicketStatuses and returns the text that the shared
        /// GetDescription extension produces for that value.
        /// </summary>
        private string GetTicketStatusValue()
        {
            return ((TicketStatuses)Ticket?.Status).GetDescription();
        }

        /// <summary>
        /// Returns an empty string when there is no last referral. The owner row compares the
        /// result against "" to decide whether it is shown at all.
        /// </summary>
        private string GetOwnerName()
        {
            if (Ticket?.LastReferal is null)
                return "";
            else
                return Ticket?.LastReferal?.FullName;
        }

        private string GetDescription()
        {
            return Ticket?.LastCase.Description;
        }

        /// <summary>
        /// Works like GetTicketStatusValue, but reads the status of the ticket's last case and maps
        /// it through CaseStatuses.
        /// </summary>
        private string GetCaseStatusValue()
        {
            return ((CaseStatuses)Ticket?.LastCase.Status).GetDescription();
        }

        /// <summary>
        /// Returns the integer form of the status. RenderMoreMenuItems compares it with
        /// TicketStatuses.CANCELLED.
        /// </summary>
        private int? GetTicketstatus()
        {
            return (int)Ticket?.Status;
        }


        [Inject]
        private NavigationManager _navigation { get; set; }
        [Inject]
        private ICaseService _caseService { get; set; }


        /// <summary>
        /// Runs on a double-click of the article. For example, if the current URL has
        /// ?CurrentPage=3&amp;BucketSize=20&amp;Tab=Open, then Queries receives 3, 20 and "Open".
        /// The browser then goes to {base}Ticketing/{Id}, carrying these three parameters plus any
        /// other entries already in Queries.
        /// </summary>
        private void ShowDetails()
        {
            var absoluteUri = _navigation.ToAbsoluteUri(_navigation.Uri);

            // A key that is missing from the URL leaves the property as it was: the
            // framework-supplied value, or 0 for the integers and "All" for Tab. A non-numeric
            // value makes int.Parse throw.
            if (QueryHelpers.ParseQuery(absoluteUri.Query).TryGetValue("CurrentPage", out var currentPage))
                CurrentPage = int.Parse(currentPage);

            if (QueryHelpers.ParseQuery(absoluteUri.Query).TryGetValue("BucketSize", out var bucketSize))
                BucketSize = int.Parse(bucketSize);

            if (QueryHelpers.ParseQuery(absoluteUri.Query).TryGetValue("Tab", out var tab))
                Tab = tab;

            // NavigationManager.BaseUri ends with a slash, so the interpolated link below joins it
            // to "Ticketing/" without adding a second separator.
            string baseUrl = _navigation.BaseUri;


            // The indexer overwrites a key that already exists, so a second double-click, or
            // Queries already holding these three keys, takes the current values.
            Queries["CurrentPage"] = CurrentPage;
            // Queries is the parameter dictionary, so when a parent passed in its own instance,
            // that parent's dictionary gains or updates these keys.
            Queries["BucketSize"] = BucketSize;
            Queries["Tab"] = Tab;

            // GetUriWithQueryParameters adds each dictionary entry to the ticket URL as a query
            // parameter, or replaces an existing one.
            var link = _navigation.GetUriWithQueryParameters($"{baseUrl}Ticketing/{Ticket.Id}", Queries);
            _navigation.NavigateTo(link);

        }



        [Inject] private NavigationManager Router { get; set; }

        [Inject] private ITicketService _ticketService { get; set; }

        /// <summary>
        /// Runs when the close confirmation is accepted. It first moves the ticket to CLOSED and
        /// only then records a case with status DoneCustomer. If either call throws, the catch
        /// hides the dialog and does nothing else: there is no toast and no refresh, and a failure
        /// in ChangeStatus means the case is never created.
        /// </summary>
        private async Task CloseTicket()
        {
            try
            {
                ChangeTicketStatusRequest request = new()
                {
                    Id = Ticket.Id,
                    Status = TicketStatuses.CLOSED
                };

                var resp = await _ticketService.ChangeStatus(request);


                // This uses the same fixed Type code and case-creation pattern as EndTicket. Only
                // the case status and the description text differ.
                CreateCaseRequest caseReq = new()
                {
                    TicketId = Ticket.Id,
                    Status = (int)CaseStatuses.DoneCustomer,
                    Type = 120002,
                    Description = "اتمام تیکت توسط مشتری"
                };

                var caseResp = await _caseService.CreateAsync(caseReq);


                // The success toast needs both responses to be non-null. If only one call returned
                // a result, the dialog still closes and the list is still refreshed, but no
                // message appears.
                if (resp is not null && caseResp is not null)
                    Services.ToastService.Show("با موفقیت بسته شد");

                // The flag is cleared before the refresh, so the render that follows the parent's
                // reload already shows the dialog as closed.
                CloseTicketConfirmationVisibility = false;

                await RefreshTicket();
            }
            catch
            {
                CloseTicketConfirmationVisibility = false;
            }

        }

        /// <summary>
        /// These open and dispose pairs only flip the flags bound to the three Confirmation
        /// dialogs. The actual work runs from each dialog's OnConfirm.
        /// </summary>
        private void OpenCloseTicketConfirmationDialog()
        {
            CloseTicketConfirmationVisibility = true;
        }
        private void OpenCancelTicketConfirmationDialog()
        {
            CancelTicketConfirmationVisibility = true;
        }
        private void OpenEndTicketConfirmationDialog()
        {
            EndTicketConfirmationVisibility = true;
        }
        private void DisposeCloseTicketConfirmationDialog()
        {
            CloseTicketConfirmationVisibility = false;
        }

        /// <summary>
        /// Receives the referral form's result code. A value of 1 triggers a refresh, a value of 2
        /// shows an error toast, and any other value, including null, just hides the dialog.
        /// </summary>
        private async Task OnNewReferralDialogClose(int? mode)
        {
            if (mode == 1)
            {
                await RefreshTicket();
                NewReferralDialogVisibility = false;
            }

            else if (mode == 2)
                ToastService.Show("با خطا مواجه شد");

            // The flag is cleared on every path. The explicit StateHasChanged asks for a re-render
            // so that the dialog closes even when no refresh ran.
            NewReferralDialogVisibility = false;
            StateHasChanged();
        }
        private void DisposeCancelTicketConfirmationDialog()
        {
            CancelTicketConfirmationVisibility = false;
        }

        private void DisposeEndTicketConfirmationDialog()
        {
            EndTicketConfirmationVisibility = false;
        }

        /// <summary>
        /// Only changes the status to CANCELLED and writes no case record. Once the ticket is
        /// cancelled, RenderMoreMenuItems stops wiring the action callbacks into the menu.
        /// </summary>
        private async Task CancelTicket()
        {
            try
            {
                ChangeTicketStatusRequest request = new()
                {
                    Id = Ticket.Id,
                    Status = TicketStatuses.CANCELLED
                };

                var resp = await _ticketService.ChangeStatus(request);

                // The success toast depends only on the status-change response.
                if (resp is not null)
                    ToastService.Show("با موفقیت ابطال شد");

                CancelTicketConfirmationVisibility = false;

                await RefreshTicket();
            }
            catch (Exception exc)
            {
                CancelTicketConfirmationVisibility = false;
            }
        }

        /// <summary>
        /// Staff counterpart of CloseTicket, with its steps in the reverse order: the DoneSupport
        /// case record is created first, and the ticket is moved to CLOSED afterwards. If the
        /// status change throws, the case record already exists, and the catch only hides the
        /// dialog.
        /// </summary>
        private async Task EndTicket()
        {
            try
            {
                CreateCaseRequest caseReq = new()
                {
                    TicketId = Ticket.Id,
                    Status = (int)CaseStatuses.DoneSupport,
                    Type = 120002,
                    Description = "اتمام تیکت توسط کارشناس"
                };

                var caseResp = await _caseService.CreateAsync(caseReq);


                ChangeTicketStatusRequest request = new()
                {
                    Id = Ticket.Id,
                    Status = TicketStatuses.CLOSED
                };

                var resp = await _ticketService.ChangeStatus(request);

                // As in CloseTicket, both responses must be non-null for the toast to be shown.
                if ((resp is not null) && (caseResp is not null))
                    ToastService.Show("با موفقیت به اتمام رسید");

                EndTicketConfirmationVisibility = false;

                await RefreshTicket();
            }
            catch 
            {
                EndTicketConfirmationVisibility = false;
            }
        }

        /// <summary>
        /// A null CaseResponse (the form was closed, or it failed and showed its own error) only
        /// hides the dialog. Any non-null result counts as success and reloads the list.
        /// </summary>
        private async Task OnNewMessageDialogClose(CaseResponse createdCase)
        {
            if (createdCase is not null)
            {
                // The parent reload is awaited before the dialog flag is cleared. The line after
                // the if clears the flag again, so the dialog is hidden on both branches.
                await RefreshTicket();
                NewMessageDialogVisibility = false;
            }

            NewMessageDialogVisibility = false;
        }

        /// <summary>
        /// Wired to the menu's OnNewReply action. It only opens the dialog, and the dialog's child
        /// component does the sending.
        /// </summary>
        private void OnOpenNewMeessageFromMenu()
        {
            NewMessageDialogVisibility = true;
        }

        private void OnOpenNewRefferalFromMenu()
        {
            NewReferralDialogVisibility = true;
        }

        /// <summary>
        /// The two callbacks run strictly one after the other, because OnClosing is not invoked
        /// until the OnRefresh handler has finished.
        /// </summary>
        private async Task RefreshTicket()
        {
            await OnRefresh.InvokeAsync();
            await OnClosing.InvokeAsync();
        }

        /// <summary>
        /// Integer form of the last case's status, in the same way that GetTicketstatus gives the
        /// ticket's status.
        /// </summary>
        private int? GetCasestatus()
        {
            return (int)Ticket?.LastCase.Status;
        }

        /// <summary>
        /// Defaults to "All" when neither the framework nor ShowDetails finds a Tab value in the
        /// URL.
        /// </summary>
        [SupplyParameterFromQuery]
        public string Tab { get; set; } = "All";


        /// <summary>
        /// Returns null rather than an empty string when there is no license. The badge then
        /// receives a null Value.
        /// </summary>
        private string GetLicenseTitle()
        {
            if (Ticket?.License is null)
                return null;

            return Ticket.License.Title;
        }

        /// <summary>
        /// Holds the extra query parameters that are added to the detail link, and ShowDetails adds
        /// to it on every double-click.
        /// </summary>
        [Parameter]
        public Dictionary<string, object> Queries { get; set; } = new();


        /// <summary>
        /// Produces the weekday name, two spaces, the date formatted "yyyy/MM/dd" in the fa-IR
        /// culture, " - ", and then the time as "HH:mm". The fa-IR culture formats the date in the
        /// Persian calendar, and the weekday is the same in every calendar.
        /// </summary>
        public string GetTicketDateTime()
        {
            var persianCalendar = new PersianCalendar();
            var dayOfWeek = persianCalendar.GetDayOfWeek(Ticket.CreationTime);

            return GetFarsiDayOfWeek(dayOfWeek) + "  " + Ticket.CreationTime.ToString("yyyy/MM/dd", new CultureInfo("fa-IR")) + " - " + Ticket.CreationTime.ToString("HH:mm", new CultureInfo("fa-IR"));
        }

        /// <summary>
        /// Maps each DayOfWeek to its Persian name. Only a value outside the seven enum members,
        /// such as a cast integer, reaches the default branch and gives an empty string.
        /// </summary>
        private string GetFarsiDayOfWeek(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Saturday:
                    return "شنبه";
                case DayOfWeek.Sunday:
                    return "یک‌شنبه";
                case DayOfWeek.Monday:
                    return "دو‌شنبه";
                case DayOfWeek.Tuesday:
                    return "سه‌شنبه";
                case DayOfWeek.Wednesday:
                    return "چهار‌شنبه";
                case DayOfWeek.Thursday:
                    return "پنج‌شنبه";
                case DayOfWeek.Friday:
                    return "جمعه";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A raw style block that is emitted as markup at the start of every card. The badges and
        /// labels below refer to its badgeStyle, TicketTitle and DescriptionText classes.
        /// </summary>
        private const string CardStyles = @"<style>
    .badgeStyle {
        height: 24px !important;
        padding: 4px 8px 4px 8px !important;
        gap: 8px !important;
        border-radius: 12px !important;
        background-color: #6C757D !important;
        color: #fff !important;
        font-weight: bold !important;
        font-size: 500 !important;
    }

    .TicketTitle {
        font-weight: 700 !important;
        line-height: 28px !important;
        text-align: right !important;
    }

    .TicketText {
        font-weight: 400 !important;
    }

    .DescriptionText {
        text-align: right !important;
    }
</style>

";

        /// <summary>
        /// Sequence numbers are constants tied to each call site, and the diff uses them to match
        /// frames between renders. The card body fragments take the range 9 to 170, so the
        /// numbering here jumps to 171 after the layout. If a number at a given position is
        /// changed, that element is rebuilt instead of being updated.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, CardStyles);

            builder.OpenElement(1, "article");
            builder.AddAttribute(2, "style", Style);
            builder.AddAttribute(3, "class", StyleClass + " relative ticket-card surface-100 active:border-blue-400 hover:border-blue-300\r\n        w-full border-1 border-300 p-3 border-round");
            // A double-click anywhere on the article calls ShowDetails and navigates away from the
            // list.
            builder.AddAttribute(4, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowDetails));

            builder.OpenComponent<FlexLayout>(5);
            builder.AddComponentParameter(6, "Align", false);
            builder.AddComponentParameter(7, "StyleClass", "justify-content-between");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderCardBody);
            builder.CloseComponent();

            // This markup and the eye button come after the card body but are still inside the
            // article, which is only closed after the button.
            builder.AddMarkupContent(171, "\r\n    ");
            builder.OpenElement(172, "button");
            builder.AddAttribute(173, "style", "margin-left: 20px;");
            builder.AddAttribute(174, "class", "absolute left-0 top-0 mt-3");
            // Opens the quick-detail dialog on this page without navigating anywhere.
            builder.AddAttribute(175, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { DetailVisibility = true; }));
            builder.AddAttribute(176, "title", "نمایش سریع");
            builder.OpenComponent<EyeBoltIcon>(177);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(178, "\r\n\r\n");
            // The detail dialog renders TicketDetail, passing the ticket id as a string. Its
            // VisibilityChanged callback writes back to DetailVisibility, which makes this a
            // two-way binding.
            builder.OpenComponent<DynamicDialog>(179);
            builder.AddComponentParameter(180, "Header", "جزئیات");
            builder.AddComponentParameter(181, "Style", "max-width: 70%;");
            builder.AddComponentParameter(182, "Maximizable", true);
            builder.AddComponentParameter(183, "Visibility", DetailVisibility);
            builder.AddComponentParameter(184, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { DetailVisibility = value; }));
            builder.AddAttribute(185, "ChildContent", (RenderFragment)(detail =>
            {
                detail.OpenComponent<Modules.Ticket.Blazor.Pages.TicketDetail.TicketDetail>(186);
                detail.AddComponentParameter(187, "TicketId", Ticket.Id.ToString());
                detail.CloseComponent();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(188, "\r\n\r\n");
            // The Confirmation dialog for closing: OnConfirm runs CloseTicket, and OnCancel simply
            // hides the dialog. The other two confirmations follow the same pattern for
            // CancelTicket and EndTicket.
            builder.OpenComponent<Confirmation>(189);
            builder.AddComponentParameter(190, "OnConfirm", EventCallback.Factory.Create(this, CloseTicket));
            builder.AddComponentParameter(191, "Title", "بستن تیکت");
            builder.AddComponentParameter(192, "OnCancel", EventCallback.Factory.Create(this, DisposeCloseTicketConfirmationDialog));
            builder.AddComponentParameter(193, "Visibility", CloseTicketConfirmationVisibility);
            builder.AddComponentParameter(194, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { CloseTicketConfirmationVisibility = value; }));
            builder.CloseComponent();

            builder.AddMarkupContent(195, "\r\n\r\n");
            builder.OpenComponent<Confirmation>(196);
            builder.AddComponentParameter(197, "OnConfirm", EventCallback.Factory.Create(this, CancelTicket));
            builder.AddComponentParameter(198, "Title", "ابطال تیکت");
            builder.AddComponentParameter(199, "OnCancel", EventCallback.Factory.Create(this, DisposeCancelTicketConfirmationDialog));
            builder.AddComponentParameter(200, "Visibility", CancelTicketConfirmationVisibility);
            builder.AddComponentParameter(201, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { CancelTicketConfirmationVisibility = value; }));
            builder.CloseComponent();

            builder.AddMarkupContent(202, "\r\n");
            builder.OpenComponent<Confirmation>(203);
            builder.AddComponentParameter(204, "OnConfirm", EventCallback.Factory.Create(this, EndTicket));
            builder.AddComponentParameter(205, "Title", "اتمام تیکت");
            builder.AddComponentParameter(206, "OnCancel", EventCallback.Factory.Create(this, DisposeEndTicketConfirmationDialog));
            builder.AddComponentParameter(207, "Visibility", EndTicketConfirmationVisibility);
            builder.AddComponentParameter(208, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { EndTicketConfirmationVisibility = value; }));
            builder.CloseComponent();

            builder.AddMarkupContent(209, "\r\n\r\n\r\n");
            // One dialog serves both audiences. For a customer it shows the customer message form,
            // and for staff it shows the support reply form, each with its own header.
            builder.OpenComponent<DynamicDialog>(210);
            builder.AddComponentParameter(211, "Header", IsCustomer ? "پیام جدید" : "پاسخ به مشتری");
            builder.AddComponentParameter(212, "Style", "max-width: 40rem;");
            builder.AddComponentParameter(213, "Maximizable", false);
            builder.AddComponentParameter(214, "Visibility", NewMessageDialogVisibility);
            builder.AddComponentParameter(215, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { NewMessageDialogVisibility = value; }));
            builder.AddAttribute(216, "ChildContent", (RenderFragment)(message =>
            {
                if (IsCustomer)
                {
                    // Both message forms report back through OnNewMessageDialogClose with the case
                    // they created, or with null.
                    message.OpenComponent<NewMessageCustomer>(217);
                    message.AddComponentParameter(218, "TicketId", Ticket.Id);
                    message.AddComponentParameter(219, "OnClosing", EventCallback.Factory.Create<CaseResponse>(this, OnNewMessageDialogClose));
                    message.CloseComponent();
                }
                else
                {
                    message.OpenComponent<NewMessageSupport>(220);
                    message.AddComponentParameter(221, "TicketId", Ticket.Id);
                    message.AddComponentParameter(222, "OnClosing", EventCallback.Factory.Create<CaseResponse>(this, OnNewMessageDialogClose));
                    message.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(223, "\r\n\r\n");
            // The referral form returns an int? result code, and OnNewReferralDialogClose handles
            // it as described there.
            builder.OpenComponent<DynamicDialog>(224);
            builder.AddComponentParameter(225, "Header", "ارجاع به کارشناس");
            builder.AddComponentParameter(226, "Style", "max-width: 40rem;");
            builder.AddComponentParameter(227, "BodytStyleClass", "p-3");
            builder.AddComponentParameter(228, "Maximizable", false);
            builder.AddComponentParameter(229, "Visibility", NewReferralDialogVisibility);
            builder.AddComponentParameter(230, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { NewReferralDialogVisibility = value; }));
            builder.AddAttribute(231, "ChildContent", (RenderFragment)(referral =>
            {
                referral.OpenComponent<NewReferralSupport>(232);
                referral.AddComponentParameter(233, "TicketId", Ticket.Id);
                referral.AddComponentParameter(234, "OnClosing", EventCallback.Factory.Create<int?>(this, OnNewReferralDialogClose));
                referral.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Splits the card into a wide area with the two content columns (w-11) and a narrow area
        /// (w-2rem) that holds the more menu. The numbering jumps from 12 to 143 because 13 to 142
        /// are used inside RenderColumns.
        /// </summary>
        private void RenderCardBody(RenderTreeBuilder body)
        {
            body.OpenComponent<FlexLayout>(9);
            body.AddComponentParameter(10, "Align", false);
            body.AddComponentParameter(11, "StyleClass", "justify-content-between w-11");
            body.AddAttribute(12, "ChildContent", (RenderFragment)RenderColumns);
            body.CloseComponent();

            body.AddMarkupContent(143, "\r\n        ");
            body.OpenComponent<FlexLayout>(144);
            body.AddComponentParameter(145, "StyleClass", "justify-content-evenly w-2rem");
            body.AddAttribute(146, "ChildContent", (RenderFragment)RenderMoreMenu);
            body.CloseComponent();
        }

        /// <summary>
        /// Renders the summary column (w-5) and the case column (w-6) side by side, each as a
        /// vertical layout.
        /// </summary>
        private void RenderColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<FlexLayout>(13);
            columns.AddComponentParameter(14, "Vertical", true);
            columns.AddComponentParameter(15, "StyleClass", "w-5");
            columns.AddComponentParameter(16, "Align", false);
            columns.AddAttribute(17, "ChildContent", (RenderFragment)RenderSummaryColumn);
            columns.CloseComponent();

            columns.AddMarkupContent(114, "\r\n\r\n            ");
            columns.OpenComponent<FlexLayout>(115);
            columns.AddComponentParameter(116, "Vertical", true);
            columns.AddComponentParameter(117, "StyleClass", "w-6");
            columns.AddComponentParameter(118, "Align", false);
            columns.AddAttribute(119, "ChildContent", (RenderFragment)RenderCaseColumn);
            columns.CloseComponent();
        }

        /// <summary>
        /// Renders, from top to bottom: the license badge (staff only), the code and title row with
        /// the attachment and status controls, the ticket type, the license details, and a footer
        /// with the creation time and the owner.
        /// </summary>
        private void RenderSummaryColumn(RenderTreeBuilder summary)
        {
            summary.OpenComponent<FlexLayout>(18);
            summary.AddComponentParameter(19, "Align", false);
            summary.AddAttribute(20, "ChildContent", (RenderFragment)(license =>
            {
                if (!IsCustomer)
                {
                    license.OpenComponent<Badge>(21);
                    license.AddComponentParameter(22, "Severity", "secondary");
                    license.AddComponentParameter(23, "Value", GetLicenseTitle());
                    license.AddComponentParameter(24, "StyleClass", "badgeStyle");
                    license.CloseComponent();
                }
            }));
            summary.CloseComponent();

            summary.AddMarkupContent(25, "\r\n\r\n                ");
            summary.OpenComponent<FlexLayout>(26);
            summary.AddComponentParameter(27, "Align", false);
            summary.AddAttribute(28, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<FlexLayout>(29);
                header.AddAttribute(30, "ChildContent", (RenderFragment)(title =>
                {
                    title.OpenComponent<FlexLayout>(31);
                    title.AddComponentParameter(32, "Spacing", 2);
                    title.AddAttribute(33, "ChildContent", (RenderFragment)(code =>
                    {
                        code.OpenElement(34, "span");
                        code.AddContent(35, Ticket.Code);
                        code.CloseElement();
                    }));
                    title.CloseComponent();
                    title.AddMarkupContent(36, "\r\n                        ");
                    title.AddMarkupContent(37, "<span>-</span>\r\n                        ");
                    title.OpenComponent<Label>(38);
                    title.AddComponentParameter(39, "StyleClass", "multiline-ellipsis_2 TicketTitle");
                    title.AddComponentParameter(40, "Value", Ticket.Title);
                    title.CloseComponent();
                }));
                header.CloseComponent();

                header.AddMarkupContent(41, "\r\n                    ");
                header.OpenComponent<FlexLayout>(42);
                header.AddAttribute(43, "ChildContent", (RenderFragment)(attachments =>
                {
                    // When there are attachments, it renders a button with the count in a red
                    // circle on top. Otherwise it renders an empty w-2rem button, so the status
                    // badge stays in the same position on every card.
                    if (Ticket.TicketAttachments > 0)
                    {
                        attachments.OpenElement(44, "button");
                        // Hands the whole current Ticket to the parent rather than only its id.
                        attachments.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnAttachmentsClicked.InvokeAsync(Ticket)));
                        attachments.AddAttribute(46, "class", "relative card-toolbar-button");
                        attachments.OpenComponent<AttachmentIcon>(47);
                        attachments.CloseComponent();
                        attachments.AddMarkupContent(48, "\r\n                                ");
                        attachments.OpenElement(49, "small");
                        attachments.AddAttribute(50, "style", "padding-right:7px;top: -6px;right: 17px;width: 20px;height: 20px;");
                        attachments.AddAttribute(51, "class", "absolute text-white\r\n                            bg-red-600 flex border-circle");
                        attachments.AddContent(52, Ticket.TicketAttachments);
                        attachments.CloseElement();
                        attachments.CloseElement();
                    }
                    else
                    {
                        attachments.AddMarkupContent(53, "<button class=\"w-2rem\"></button>");
                    }
                }));
                header.CloseComponent();

                header.AddMarkupContent(54, "\r\n                    ");
                header.OpenComponent<FlexLayout>(55);
                header.AddComponentParameter(56, "Spacing", 1);
                header.AddAttribute(57, "ChildContent", (RenderFragment)(status =>
                {
                    status.OpenComponent<TicketBadgeStatus>(58);
                    status.AddComponentParameter(59, "Value", (TicketStatuses)Ticket?.Status);
                    status.CloseComponent();
                }));
                header.CloseComponent();
            }));
            summary.CloseComponent();

            summary.AddMarkupContent(60, "\r\n                ");
            summary.OpenComponent<FlexLayout>(61);
            summary.AddAttribute(62, "ChildContent", (RenderFragment)(type =>
            {
                type.OpenComponent<NoteIcon>(63);
                type.CloseComponent();
                type.AddMarkupContent(64, "\r\n                    ");
                // Passes 50 as the length parameter together with the ticket type text. The
                // StringLimiter component decides how that limit is applied.
                type.OpenComponent<Modules.Ticket.Blazor.Utilities.StringLimiter.StringLimiter>(65);
                type.AddComponentParameter(66, "length", 50);
                type.AddComponentParameter(67, "Value", Ticket.TypeBaseInfo);
                type.AddComponentParameter(68, "StyleClass", "text-xs text-800");
                type.CloseComponent();
            }));
            summary.CloseComponent();

            summary.AddMarkupContent(69, "\r\n\r\n                ");
            summary.OpenComponent<FlexLayout>(70);
            summary.AddAttribute(71, "ChildContent", (RenderFragment)RenderLicenseInfo);
            summary.CloseComponent();

            summary.AddMarkupContent(92, "\r\n                ");
            summary.OpenComponent<FlexLayout>(93);
            summary.AddComponentParameter(94, "Spacing", 3);
            summary.AddAttribute(95, "ChildContent", (RenderFragment)(footer =>
            {
                footer.OpenComponent<FlexLayout>(96);
                footer.AddAttribute(97, "ChildContent", (RenderFragment)(time =>
                {
                    time.OpenComponent<ClockIcon>(98);
                    time.CloseComponent();
                    time.AddMarkupContent(99, "\r\n                        ");
                    time.OpenComponent<Label>(100);
                    time.AddAttribute(101, "ChildContent", (RenderFragment)(text =>
                    {
                        text.OpenElement(102, "span");
                        text.AddContent(103, GetTicketDateTime());
                        text.CloseElement();
                    }));
                    time.CloseComponent();
                }));
                footer.CloseComponent();

                footer.AddMarkupContent(104, "\r\n                    ");
                footer.OpenComponent<FlexLayout>(105);
                footer.AddAttribute(106, "ChildContent", (RenderFragment)(owner =>
                {
                    // The owner row is only rendered when GetOwnerName does not return "". A
                    // referral whose FullName is null also passes this check, because null is not
                    // equal to "".
                    if (GetOwnerName() != "")
                    {
                        owner.OpenComponent<FlexLayout>(107);
                        owner.AddAttribute(108, "ChildContent", (RenderFragment)(ownerRow =>
                        {
                            ownerRow.OpenComponent<HeadphoneIcon>(109);
                            ownerRow.CloseComponent();
                            ownerRow.AddMarkupContent(110, "\r\n                                ");
                            ownerRow.OpenComponent<Label>(111);
                            ownerRow.AddAttribute(112, "ChildContent", (RenderFragment)(name =>
                            {
                                name.AddContent(113, GetOwnerName());
                            }));
                            ownerRow.CloseComponent();
                        }));
                        owner.CloseComponent();
                    }
                }));
                footer.CloseComponent();
            }));
            summary.CloseComponent();
        }

        /// <summary>
        /// Returns immediately for customers, so they get an empty layout. Staff see a lock icon
        /// followed by three labels: the expiry date, a dash, and the license key.
        /// </summary>
        private void RenderLicenseInfo(RenderTreeBuilder license)
        {
            if (IsCustomer)
                return;

            license.OpenComponent<LockIcon>(72);
            license.CloseComponent();

            // Formats the expiry date with the fa-IR culture, in the same way as the creation date
            // in GetTicketDateTime.
            var expires = Ticket?.License?.Expires.ToString("yyyy/MM/dd", new CultureInfo("fa-IR"));

            // The comparison uses local DateTime.Now, and an expiry exactly equal to now counts as
            // expired. For example, an expired license with key K shows the date, "-" and K, all
            // in red. A license that has not expired shows the same three labels without the red
            // style.
            if (Ticket.License.Expires <= DateTime.Now)
            {
                license.OpenComponent<Label>(73);
                license.AddComponentParameter(74, "Style", "color:red !important");
                license.AddComponentParameter(75, "Value", expires);
                license.CloseComponent();
                license.AddMarkupContent(76, "\r\n                            ");
                license.OpenComponent<Label>(77);
                license.AddComponentParameter(78, "Style", "color:red !important");
                license.AddComponentParameter(79, "Value", "-");
                license.CloseComponent();
                license.AddMarkupContent(80, "\r\n                            ");
                license.OpenComponent<Label>(81);
                license.AddComponentParameter(82, "Style", "color:red !important");
                license.AddComponentParameter(83, "Value", Ticket?.License?.LicenseKey);
                license.CloseComponent();
                return;
            }

            license.OpenComponent<Label>(84);
            license.AddComponentParameter(85, "Value", expires);
            license.CloseComponent();
            license.AddMarkupContent(86, "\r\n                            ");
            license.OpenComponent<Label>(87);
            license.AddComponentParameter(88, "Value", "-");
            license.CloseComponent();
            license.AddMarkupContent(89, "\r\n                            ");
            license.OpenComponent<Label>(90);
            license.AddComponentParameter(91, "Value", Ticket?.License?.LicenseKey);
            license.CloseComponent();
        }

        /// <summary>
        /// The top row shows the system type badge and the badge for the last case's status. The
        /// label below it shows Ticket.Description, clipped to three lines by the
        /// multiline-ellipsis_3 class, and not the last case's description.
        /// </summary>
        private void RenderCaseColumn(RenderTreeBuilder caseColumn)
        {
            caseColumn.OpenComponent<FlexLayout>(120);
            caseColumn.AddAttribute(121, "ChildContent", (RenderFragment)(badges =>
            {
                badges.OpenComponent<FlexLayout>(122);
                badges.AddAttribute(123, "ChildContent", (RenderFragment)(systemType =>
                {
                    systemType.OpenComponent<Badge>(124);
                    systemType.AddComponentParameter(125, "Severity", "secondary");
                    systemType.AddComponentParameter(126, "Value", Ticket.SystemTypeBaseInfo);
                    systemType.AddComponentParameter(127, "StyleClass", "multiline-ellipsis_2 badgeStyle");
                    systemType.CloseComponent();
                }));
                badges.CloseComponent();

                badges.AddMarkupContent(128, "\r\n                    ");
                badges.OpenComponent<FlexLayout>(129);
                badges.AddAttribute(130, "ChildContent", (RenderFragment)(caseStatus =>
                {
                    caseStatus.OpenComponent<CaseBadgeStatus>(131);
                    caseStatus.AddComponentParameter(132, "Value", (CaseStatuses)Ticket?.LastCase.Status);
                    caseStatus.CloseComponent();
                }));
                badges.CloseComponent();
            }));
            caseColumn.CloseComponent();

            caseColumn.AddMarkupContent(133, "\r\n\r\n                ");
            caseColumn.OpenComponent<FlexLayout>(134);
            caseColumn.AddComponentParameter(135, "Vertical", true);
            caseColumn.AddComponentParameter(136, "Spacing", 2);
            caseColumn.AddComponentParameter(137, "Align", false);
            caseColumn.AddAttribute(138, "ChildContent", (RenderFragment)(description =>
            {
                description.AddMarkupContent(139, "<span></span>\r\n                    ");
                description.OpenComponent<Label>(140);
                description.AddComponentParameter(141, "StyleClass", "multiline-ellipsis_3 DescriptionText");
                description.AddComponentParameter(142, "Value", Ticket.Description);
                description.CloseComponent();
            }));
            caseColumn.CloseComponent();
        }

        /// <summary>
        /// The legend button toggles ShowMoreMenu. The panel's own VisibilityChanged also writes to
        /// this flag, so outside closes and button toggles stay in step.
        /// </summary>
        private void RenderMoreMenu(RenderTreeBuilder menu)
        {
            menu.OpenComponent<OverlayPanel>(147);
            menu.AddComponentParameter(148, "OverlayStyle", "top: 30px;left: 14px;");
            menu.AddComponentParameter(149, "Visibility", ShowMoreMenu);
            menu.AddComponentParameter(150, "VisibilityChanged", EventCallback.Factory.Create<bool>(this, value => { ShowMoreMenu = value; }));
            menu.AddAttribute(151, "Legend", (RenderFragment)(legend =>
            {
                legend.OpenElement(152, "button");
                legend.AddAttribute(153, "title", "گزینه های بیشتر");
                legend.AddAttribute(154, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ShowMoreMenu = !ShowMoreMenu; }));
                legend.AddAttribute(155, "class", "card-toolbar-button");
                legend.OpenComponent<MoreMenuIcon>(156);
                legend.CloseComponent();
                legend.CloseElement();
            }));
            menu.AddAttribute(157, "Overlay", (RenderFragment)RenderMoreMenuItems);
            menu.CloseComponent();
        }

        /// <summary>
        /// For a cancelled ticket, the menu gets only IsCustomer, Ticket and its close callback, so
        /// the action callbacks are not wired in. Every other status gets all five callbacks, each
        /// of which just opens a dialog or a confirmation.
        /// </summary>
        private void RenderMoreMenuItems(RenderTreeBuilder items)
        {
            if (GetTicketstatus() != (int)TicketStatuses.CANCELLED)
            {
                items.OpenComponent<TicketCardMoreMenu>(158);
                items.AddComponentParameter(159, "IsCustomer", IsCustomer);
                items.AddComponentParameter(160, "OnNewReply", EventCallback.Factory.Create(this, OnOpenNewMeessageFromMenu));
                items.AddComponentParameter(161, "OnRefferTicket", EventCallback.Factory.Create(this, OnOpenNewRefferalFromMenu));
                items.AddComponentParameter(162, "OnCancelTicket", EventCallback.Factory.Create(this, OpenCancelTicketConfirmationDialog));
                items.AddComponentParameter(163, "OnCloseTicket", EventCallback.Factory.Create(this, OpenCloseTicketConfirmationDialog));
                items.AddComponentParameter(164, "OnEndTicket", EventCallback.Factory.Create(this, OpenEndTicketConfirmationDialog));
                // Whichever menu item is picked, the menu's OnClosing hides the overlay.
                items.AddComponentParameter(165, "OnClosing", EventCallback.Factory.Create(this, () => { ShowMoreMenu = false; }));
                items.AddComponentParameter(166, "Ticket", Ticket);
                items.CloseComponent();
                return;
            }

            items.OpenComponent<TicketCardMoreMenu>(167);
            items.AddComponentParameter(168, "IsCustomer", IsCustomer);
            items.AddComponentParameter(169, "OnClosing", EventCallback.Factory.Create(this, () => { ShowMoreMenu = false; }));
            items.AddComponentParameter(170, "Ticket", Ticket);
            items.CloseComponent();
        }
    }
}
