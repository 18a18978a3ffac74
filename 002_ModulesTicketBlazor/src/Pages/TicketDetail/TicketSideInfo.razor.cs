/*
 * Renders a scrollable side panel for one ticket as label and value rows: code and title, creation
 * time and date, license expiry and key, version type, owner, department, type, system and
 * description, with an attachments block at the end. OnInitialized runs first and replaces a null
 * Ticket with an empty TicketResponse, so the rows that dereference Ticket directly have an object
 * on the first render. OnParametersSet then fetches the attachments for the ticket's first case
 * through the file storing service. The fetched list replaces AttachmentList and is passed down to
 * the Attachments child after a StateHasChanged. Dates and times are formatted with the fa-IR
 * culture, and the license row turns red with a badge once the expiry has passed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Pages.Attachments;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Tickets;
using Melvelin.Shared.FileStoring.AbpBlobs;
using System.Globalization;
using Modules.Ticket.Ticket;
using Modules.Ticket.Licenses;
namespace Modules.Ticket.Blazor.Pages.TicketDetail;
#nullable disable
public class TicketSideInfo : ComponentBase
{
    #region Services

    #region Injects

    /// <summary>
    /// Ticket service injected by the framework. It is not called anywhere in the shown members.
    /// </summary>
    [Inject]
    private ITicketService _ticketService { get; set; }
    /// <summary>
    /// Provides GetPaginatedByParentIdAsync, which GetAttachmentsByCaseId uses to load the
    /// attachment list.
    /// </summary>
    [Inject]
    private IFileStoringService FileStoringService { get; set; }
    #endregion

    #endregion

    #region Properties
    /// <summary>
    /// Ticket shown in the panel. If the parent passes null, OnInitialized swaps in an empty
    /// instance before the first render.
    /// </summary>
    [Parameter]
    public TicketResponse Ticket { get; set; }

    /// <summary>
    /// Starts as an empty response, so the Attachments child receives a non-null list before the
    /// fetch finishes. The fetch then replaces it with the service result.
    /// </summary>
    [Parameter]
    public GetBlobPaginatedResponse AttachmentList { get; set; } = new GetBlobPaginatedResponse();

    /// <summary>
    /// When true, the version type value is hidden through the Hidden parameter of its FlexLayout.
    /// The label of that row is outside that layout and still shows.
    /// </summary>
    [Parameter]
    public bool IsCustomer { get; set; } = false;
    public bool AttachmentDialogVisibility { get; set; } = false;
    #endregion

    #region Rendering
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The fixed 70vh height lets the rows scroll inside the panel instead of growing the page.
        __builder.OpenComponent<ScrollView>(0);
        __builder.AddComponentParameter(1, "Style", "height:70vh;");
        __builder.AddComponentParameter(2, "StyleClass", "w-full");
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(__builder2 =>
        {
            // Outer vertical stack that holds every row, with spacing 3 between them.
            __builder2.OpenComponent<FlexLayout>(4);
            __builder2.AddComponentParameter(5, "Align", false);
            __builder2.AddComponentParameter(6, "StyleClass", "w-full h-full");
            __builder2.AddComponentParameter(7, "Vertical", true);
            __builder2.AddComponentParameter(8, "Spacing", 3);
            __builder2.AddAttribute(9, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<FlexLayout>(10);
                __builder3.AddComponentParameter(11, "Align", false);
                __builder3.AddAttribute(12, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(13);
                    // Each label and value row uses widths 5 and 7, which add up to 12. The later
                    // rows repeat the same pair so the columns line up.
                    __builder4.AddComponentParameter(14, "Width", "5");
                    __builder4.AddComponentParameter(15, "Bold", true);
                    __builder4.AddAttribute(16, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(17, "شناسه و عنوان تیکت")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(18, "\r\n            ");
                    __builder4.OpenComponent<Field>(19);
                    __builder4.AddComponentParameter(20, "Width", "7");
                    // Ticket is dereferenced without ?. here. This relies on OnInitialized having
                    // replaced a null Ticket.
                    __builder4.AddAttribute(21, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(22, Ticket.CodeTitle)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(23, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(24);
                __builder3.AddAttribute(25, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(26);
                    __builder4.AddComponentParameter(27, "Width", "5");
                    __builder4.AddComponentParameter(28, "Bold", true);
                    __builder4.AddAttribute(29, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(30, "تاریخ ایجاد")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(31, "\r\n            ");
                    __builder4.OpenComponent<Field>(32);
                    __builder4.AddComponentParameter(33, "Width", "7");
                    __builder4.AddAttribute(34, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<FlexLayout>(35);
                        __builder5.AddComponentParameter(36, "Spacing", 1);
                        // The method group is cast to RenderFragment. Inside it
                        // RenderCreationDateTime continues with sequence numbers 38 to 42, which
                        // sit between 37 and 43 here, so the numbers stay increasing across the
                        // whole tree for diffing.
                        __builder5.AddAttribute(37, "ChildContent", (RenderFragment)RenderCreationDateTime);
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(43, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(44);
                __builder3.AddAttribute(45, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(46);
                    __builder4.AddComponentParameter(47, "Width", "5");
                    __builder4.AddComponentParameter(48, "Bold", true);
                    __builder4.AddAttribute(49, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(50, "شماره قفل")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(51, "\r\n            ");
                    __builder4.OpenComponent<Field>(52);
                    __builder4.AddComponentParameter(53, "Width", "7");
                    __builder4.AddAttribute(54, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<FlexLayout>(55);
                        __builder5.AddComponentParameter(56, "Spacing", 2);
                        __builder5.AddAttribute(57, "ChildContent", (RenderFragment)(__builder6 =>
                        {
                            // With no license the field renders empty. This guard also protects
                            // IsExpired and the direct License.Expires read in the else branch.
                            if (Ticket?.License == null)
                                return;

                            // Expired branch: the expiry and the key are shown in red, followed by
                            // a danger badge with a fixed 75px width. Otherwise both are shown in
                            // the default style.
                            if (IsExpired())
                            {
                                __builder6.OpenComponent<Label>(58);
                                __builder6.AddComponentParameter(59, "Style", "color:red !important;");
                                // Expires is lifted to a nullable DateTime by ?., so GetDate
                                // receives a value here. It still returns its placeholder if the
                                // value is the default DateTime.
                                __builder6.AddComponentParameter(60, "Value", GetDate(Ticket?.License?.Expires));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(61, "\r\n                            <span></span>\r\n                            ");
                                __builder6.OpenComponent<Label>(62);
                                __builder6.AddComponentParameter(63, "Value", Ticket?.License?.LicenseKey);
                                __builder6.AddComponentParameter(64, "Style", "color:red !important;");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(65, "\r\n                            <span></span>\r\n                            <span></span>\r\n                            ");
                                __builder6.OpenComponent<Badge>(66);
                                __builder6.AddComponentParameter(67, "Severity", "danger");
                                __builder6.AddComponentParameter(68, "Value", "فاقد پشتیبانی");
                                __builder6.AddComponentParameter(69, "Style", "width:75px");
                                __builder6.CloseComponent();
                            }
                            else
                            {
                                __builder6.OpenComponent<Label>(70);
                                __builder6.AddComponentParameter(71, "Value", GetDate(Ticket?.License.Expires));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(72, "\r\n                            <span></span>\r\n                            ");
                                __builder6.OpenComponent<Label>(73);
                                __builder6.AddComponentParameter(74, "Value", Ticket?.License?.LicenseKey);
                                __builder6.CloseComponent();
                            }
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(75, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(76);
                __builder3.AddAttribute(77, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(78);
                    __builder4.AddComponentParameter(79, "Width", "5");
                    __builder4.AddComponentParameter(80, "Bold", true);
                    __builder4.AddAttribute(81, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(82, "نوع نسخه")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(83, "\r\n            ");
                    __builder4.OpenComponent<Field>(84);
                    __builder4.AddComponentParameter(85, "Width", "7");
                    __builder4.AddAttribute(86, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<FlexLayout>(87);
                        __builder5.AddComponentParameter(88, "Spacing", 2);
                        // Customers see the label of this row but not its value.
                        __builder5.AddComponentParameter(89, "Hidden", IsCustomer);
                        __builder5.AddAttribute(90, "ChildContent", (RenderFragment)(__builder6 =>
                        {
                            // GetDatabaseVersionType reads the version type without a null check,
                            // so it must stay inside this guard (the empty ticket before the load has none).
                            if (Ticket?.License?.VersionTypeEnumerationId != null)
                            {
                                __builder6.OpenComponent<Label>(91);
                                __builder6.AddComponentParameter(92, "Value", GetDatabaseVersionType());
                                __builder6.CloseComponent();
                            }
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(93, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(94);
                __builder3.AddAttribute(95, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(96);
                    __builder4.AddComponentParameter(97, "Width", "5");
                    __builder4.AddComponentParameter(98, "Bold", true);
                    __builder4.AddAttribute(99, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(100, "نام ارسال کننده تیکت")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(101, "\r\n            ");
                    __builder4.OpenComponent<Field>(102);
                    __builder4.AddComponentParameter(103, "Width", "7");
                    // The value is written as text. When the ticket field is null, nothing is
                    // shown after the label.
                    __builder4.AddAttribute(104, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(105, Ticket?.OwnerName)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(106, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(107);
                __builder3.AddAttribute(108, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(109);
                    __builder4.AddComponentParameter(110, "Width", "5");
                    __builder4.AddComponentParameter(111, "Bold", true);
                    __builder4.AddAttribute(112, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(113, "دپارتمان")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(114, "\r\n            ");
                    __builder4.OpenComponent<Field>(115);
                    __builder4.AddComponentParameter(116, "Width", "7");
                    __builder4.AddAttribute(117, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(118, Ticket?.DepartmentBaseInfo)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(119, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(120);
                __builder3.AddAttribute(121, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(122);
                    __builder4.AddComponentParameter(123, "Width", "5");
                    __builder4.AddComponentParameter(124, "Bold", true);
                    __builder4.AddAttribute(125, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(126, "نوع تیکت")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(127, "\r\n            ");
                    __builder4.OpenComponent<Field>(128);
                    __builder4.AddComponentParameter(129, "Width", "7");
                    __builder4.AddAttribute(130, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(131, Ticket?.TypeBaseInfo)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(132, "\r\n\r\n        ");

                __builder3.OpenComponent<FlexLayout>(133);
                __builder3.AddAttribute(134, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(135);
                    __builder4.AddComponentParameter(136, "Width", "5");
                    __builder4.AddComponentParameter(137, "Bold", true);
                    __builder4.AddAttribute(138, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(139, "سیستم")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(140, "\r\n            ");
                    __builder4.OpenComponent<Field>(141);
                    __builder4.AddComponentParameter(142, "Width", "7");
                    __builder4.AddAttribute(143, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(144, Ticket?.SystemTypeBaseInfo)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(145, "\r\n\r\n        ");

                // This row is vertical, so the description sits under its label. Its Field has no
                // width, so it takes the full row.
                __builder3.OpenComponent<FlexLayout>(146);
                __builder3.AddComponentParameter(147, "Align", false);
                __builder3.AddComponentParameter(148, "Vertical", true);
                __builder3.AddComponentParameter(149, "Spacing", 2);
                __builder3.AddAttribute(150, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<Label>(151);
                    __builder4.AddComponentParameter(152, "Width", "5");
                    __builder4.AddComponentParameter(153, "Bold", true);
                    __builder4.AddAttribute(154, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddMarkupContent(155, "شرح مسئله")));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(156, "\r\n            ");
                    __builder4.OpenComponent<Field>(157);
                    __builder4.AddAttribute(158, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(159, Ticket?.Description)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(160, "\r\n        <hr>\r\n        ");

                __builder3.OpenComponent<FlexLayout>(161);
                __builder3.AddAttribute(162, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    // AttachmentList starts as the empty default and is re-rendered with the
                    // fetched list after GetAttachmentsByCaseId calls StateHasChanged.
                    __builder4.OpenComponent<Modules.Ticket.Blazor.Pages.Attachments.Attachments>(163);
                    __builder4.AddComponentParameter(164, "AttachmentList", AttachmentList);
                    __builder4.AddComponentParameter(165, "TicketId", (Guid?)Ticket.Id);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The dash is always rendered, and the time and date appear on either side of it only when
    /// CreationTime has a value. With a null ticket field, only "-" shows.
    /// </summary>
    private void RenderCreationDateTime(RenderTreeBuilder __builder6)
    {
        if (Ticket?.CreationTime != null)
        {
            __builder6.OpenComponent<Label>(38);
            __builder6.AddComponentParameter(39, "Value", GetTime(Ticket?.CreationTime));
            __builder6.CloseComponent();
        }
        __builder6.AddMarkupContent(40, "<span>-</span>");
        if (Ticket?.CreationTime != null)
        {
            __builder6.OpenComponent<Label>(41);
            __builder6.AddComponentParameter(42, "Value", GetDate(Ticket?.CreationTime));
            __builder6.CloseComponent();
        }
    }
    #endregion

    #region LifeCycleMethods
    /// <summary>
    /// This runs after every parameter update, including each parent render that passes parameters,
    /// and each run fetches the attachments again. The framework does not await an async void
    /// override, so the first render happens before the fetch finishes.
    /// </summary>
    protected override async void OnParametersSet()
    {
        await GetAttachmentsByCaseId();
    }
    #endregion

    #region PageMethodsEvents

    private void AttachmentDialogToggle()
    {
        if (!string.IsNullOrEmpty(Ticket.Cases.FirstOrDefault().Id.ToString()))
        {
            AttachmentDialogVisibility = !AttachmentDialogVisibility;
        }
    }

    /// <summary>
    /// Blazor calls this once, before the first OnParametersSet and the first render. The empty
    /// TicketResponse lets the direct Ticket reads in rendering and in GetAttachmentsByCaseId find
    /// an object.
    /// </summary>
    protected override void OnInitialized()
    {
        if (Ticket is null)
        {
            Ticket = new TicketResponse();
        }
    }

    /// <summary>
    /// Unwraps the version type id with .Value and returns the description text that
    /// EnumHelper.GetDescription gives for it. Its only caller is inside the null guard of the
    /// version type row.
    /// </summary>
    string GetDatabaseVersionType()
    {
        var type = Ticket?.License.VersionTypeEnumerationId;

        return Modules.Ticket.Ticket.EnumHelper.GetDescription(type.Value);
    }

    bool IsExpired()
    {
        return DateTime.Compare(Ticket.License.Expires, DateTime.Now) < 0;
    }
    /// <summary>
    /// The fa-IR culture is used with the pattern yyyy/MM/dd, so the year, month and day come from
    /// that culture's calendar and not the Gregorian one.
    /// </summary>
    string GetDate(DateTime? dateTime)
    {
        // This text is returned when the date is null or unset (the empty ticket shown before the
        // load), which the Persian calendar cannot format.
        string dt = "NO_Date";
        if (dateTime.HasValue && dateTime.Value != default)
            dt = dateTime?.ToString("yyyy/MM/dd", new CultureInfo("fa-IR"));

        return dt;
    }
    /// <summary>
    /// Returns the placeholder "NO_Time" for null. Otherwise the pattern " HH:mm" gives a leading
    /// space and a 24-hour time, so a quarter past two in the afternoon becomes " 14:15".
    /// </summary>
    string GetTime(DateTime? dateTime)
    {

        string dt = "NO_Time";
        if (dateTime.HasValue)
            dt = dateTime?.ToString(" HH:mm", new CultureInfo("fa-IR"));

        return dt;
    }
    /// <summary>
    /// Loads the attachments whose parent is the first case of the ticket and stores them in
    /// AttachmentList for the Attachments child.
    /// </summary>
    private async Task GetAttachmentsByCaseId()
    {

        try
        {
            // The request sorts by Id and filters by ParentId. The ParentId is the Id of the first
            // entry in Ticket.Cases.
            var getAttachmentListRequest = new GetBlobWithoutBase64PaginatedRequest()
            {
                Sorting = "Id",
                Filter = new BlobFilter() { ParentId = Ticket.Cases.FirstOrDefault().Id }
            };
            AttachmentList = await FileStoringService.GetPaginatedByParentIdAsync(getAttachmentListRequest);
            
            // The await finishes after the render that followed OnParametersSet. Without this
            // call, the new list would not reach the Attachments child until some later render.
            StateHasChanged();
        }
        catch (Exception)
        {
           
        }
    }
    #endregion
}
