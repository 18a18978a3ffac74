/*
 * A Blazor form component that collects a new ticket and submits it through ITicketService.
 * OnInitializedAsync creates an empty CreateTicketRequest and fills four dropdown lists. Three
 * come from IBaseInfoService, filtered by BaseInfoStatuses, and the fourth from
 * ICustomerLicenseService. While the user edits, the text inputs and the upload write straight
 * into Ticket, and each dropdown replaces its Selected… field. On save, OnNewTicketSubmit first
 * runs the data-annotation check, then requires a pick in every dropdown. It then copies the four
 * picked Ids into Ticket as Guids, calls the service, and reports through ToastService and the
 * OnClosing callback. Ticket, the Selected… fields, ValidationMessages and IsSaving are the state
 * that the markup and the handlers share.
 */
#nullable disable
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor.Models.BaseInfo;
using Modules.Ticket.Blazor.Models.Ticket;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Melvelin.Ticketing.Core.Domain.Shared;
using Modules.Ticket.BaseInfos;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Modules.Ticket.Tickets
{
    /// <summary>
    /// The component is hosted by a parent that listens to OnClosing. It keeps every piece of form
    /// state in its own fields, and the markup re-reads those fields on each render.
    /// </summary>
    public class NewTicket:ComponentBase
    {
        /// <summary>
        /// This service is the source of the company (license) dropdown items, which
        /// GetLicensesList loads during initialization.
        /// </summary>
        [Inject] private ICustomerLicenseService _customerLicenseService { get; set; }
        /// <summary>
        /// Builds the form as nested render fragments: an EditForm holds FlexLayout rows, and each
        /// row holds FormField wrappers around the inputs. The integer passed first to each builder
        /// call is the sequence number Blazor's diff uses to match frames between renders. Each
        /// must stay a literal constant unique to its position, or the diff will pair the wrong
        /// frames after an edit. Every value shown here is read from the component's fields at
        /// render time, so a change to those fields only appears on the next render.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // EditForm needs a non-null Model here. Ticket has one by the first render because
            // OnInitializedAsync assigns it before its first await.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(0);
            __builder.AddComponentParameter(1, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(this.Ticket));
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder2) => {
                // Hooks the data-annotation attributes of Ticket into the EditContext. That lets
                // the per-field ValidationMessage components update as fields are edited, separate
                // from the full check that OnNewTicketSubmit runs on save.
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(3);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(4, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(5);
                __builder2.AddComponentParameter(6, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
                __builder2.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(8);
                    __builder3.AddComponentParameter(9, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("عنوان تیکت"));
                    __builder3.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(11);
                        __builder4.AddComponentParameter(12, "class", "text-input tw-w-full form-input");
                        __builder4.AddComponentParameter(13, "id", "TicketTitle");
                        __builder4.AddComponentParameter(14, "placeholder", "عنوان");
                        // Value, ValueChanged and ValueExpression together form a two-way binding.
                        // Typing in the box writes straight into Ticket.Title, and the new value
                        // is read back on the next render.
                        __builder4.AddComponentParameter(15, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Ticket.Title));
                        __builder4.AddComponentParameter(16, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.Ticket.Title = __value, this.Ticket.Title))));
                        // InputText needs ValueExpression to build the field identifier it reports
                        // to the EditContext. Without it the input throws when rendered, and its
                        // validation state cannot be matched to ValidationMessage.
                        __builder4.AddComponentParameter(17, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => this.Ticket.Title));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(18, "\r\n\t\t\t");
                        __builder4.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<string>>(19);
                        // This expression must name the same property as the input's
                        // ValueExpression. Otherwise the message listens to a different field
                        // identifier and never shows the title's errors.
                        __builder4.AddComponentParameter(20, "For", (System.Linq.Expressions.Expression<System.Func<string>>)(() => this.Ticket.Title));
                        __builder4.AddAttribute(21, "class", "text-danger d-block tw-text-[12px]");
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(22, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(23);
                    __builder3.AddComponentParameter(24, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("نام ارسال کننده تیکت"));
                    __builder3.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputText>(26);
                        __builder4.AddComponentParameter(27, "class", "text-input tw-w-full form-input");
                        __builder4.AddComponentParameter(28, "id", "TicketOwnerName");
                        __builder4.AddComponentParameter(29, "placeholder", "نام ارسال کننده");
                        // The owner-name input uses the same binding pattern as the title. Edits
                        // land directly in Ticket.OwnerName.
                        __builder4.AddComponentParameter(30, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Ticket.OwnerName));
                        __builder4.AddComponentParameter(31, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.Ticket.OwnerName = __value, this.Ticket.OwnerName))));
                        __builder4.AddComponentParameter(32, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => this.Ticket.OwnerName));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(33, "\r\n\t\t\t");
                        __builder4.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<string>>(34);
                        // This message is matched to the owner-name input through the shared
                        // Ticket.OwnerName expression.
                        __builder4.AddComponentParameter(35, "For", (System.Linq.Expressions.Expression<System.Func<string>>)(() => this.Ticket.OwnerName));
                        __builder4.AddAttribute(36, "class", "text-danger d-block tw-text-[12px]");
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(37, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(38);
                __builder2.AddComponentParameter(39, "StyleClass", "mt-4");
                __builder2.AddComponentParameter(40, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
                __builder2.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(42);
                    __builder3.AddComponentParameter(43, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("نوع تیکت"));
                    __builder3.AddAttribute(44, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Modules.Ticket.Blazor.Shared.Components.DropDown>(45);
                        __builder4.AddComponentParameter(46, "SelectItemClass", "text-input tw-w-full form-input");
                        // TicketTypeList starts empty and is filled during initialization. The
                        // options therefore appear on the render that follows the list's load.
                        __builder4.AddComponentParameter(47, "Items", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<Modules.Ticket.Blazor.Shared.DropdownItem>>(this.TicketTypeList));
                        __builder4.AddComponentParameter(48, "Selected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Modules.Ticket.Blazor.Shared.DropdownItem>(this.SelectedTicketType));
                        // A choice replaces SelectedTicketType with the item the DropDown reports.
                        // The Guid is only copied into Ticket.TypeBaseInfoId during a successful
                        // save.
                        __builder4.AddComponentParameter(49, "SelectedChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Modules.Ticket.Blazor.Shared.DropdownItem>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Modules.Ticket.Blazor.Shared.DropdownItem>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.SelectedTicketType = __value, this.SelectedTicketType))));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(50, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(51);
                    __builder3.AddComponentParameter(52, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("نوع سیستم"));
                    __builder3.AddAttribute(53, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Modules.Ticket.Blazor.Shared.Components.DropDown>(54);
                        __builder4.AddComponentParameter(55, "SelectItemClass", "text-input tw-w-full form-input");
                        // SystemTypeList is filled by GetSystemTypeList, using the SystemType
                        // filter.
                        __builder4.AddComponentParameter(56, "Items", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<Modules.Ticket.Blazor.Shared.DropdownItem>>(this.SystemTypeList));
                        __builder4.AddComponentParameter(57, "Selected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Modules.Ticket.Blazor.Shared.DropdownItem>(this.SelectedSystemType));
                        // A choice replaces SelectedSystemType. The submit later parses its Id
                        // into Ticket.SystemTypeBaseInfoId.
                        __builder4.AddComponentParameter(58, "SelectedChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Modules.Ticket.Blazor.Shared.DropdownItem>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Modules.Ticket.Blazor.Shared.DropdownItem>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.SelectedSystemType = __value, this.SelectedSystemType))));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(59, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(60);
                __builder2.AddComponentParameter(61, "StyleClass", "mt-4");
                __builder2.AddComponentParameter(62, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
                __builder2.AddAttribute(63, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(64);
                    __builder3.AddComponentParameter(65, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("انتخاب شرکت"));
                    __builder3.AddAttribute(66, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Modules.Ticket.Blazor.Shared.Components.DropDown>(67);
                        __builder4.AddComponentParameter(68, "SelectItemClass", " text-input tw-w-full form-input");
                        // This dropdown lists licenses from the customer-license service, not
                        // base-info entries. The label and the validation toast both call it a
                        // company choice.
                        __builder4.AddComponentParameter(69, "Items", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<Modules.Ticket.Blazor.Shared.DropdownItem>>(this.LicensesList));
                        __builder4.AddComponentParameter(70, "Selected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Modules.Ticket.Blazor.Shared.DropdownItem>(this.SelectedLicense));
                        // A choice replaces SelectedLicense, whose Id the submit parses into
                        // Ticket.LicenseId.
                        __builder4.AddComponentParameter(71, "SelectedChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Modules.Ticket.Blazor.Shared.DropdownItem>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Modules.Ticket.Blazor.Shared.DropdownItem>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.SelectedLicense = __value, this.SelectedLicense))));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(72, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.FormField>(73);
                    __builder3.AddComponentParameter(74, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("دپارتمان"));
                    __builder3.AddAttribute(75, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<Modules.Ticket.Blazor.Shared.Components.DropDown>(76);
                        __builder4.AddComponentParameter(77, "SelectItemClass", " text-input tw-w-full form-input");
                        // DepartmentTypeList is loaded first in OnInitializedAsync, using the
                        // Department filter.
                        __builder4.AddComponentParameter(78, "Items", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<Modules.Ticket.Blazor.Shared.DropdownItem>>(this.DepartmentTypeList));
                        __builder4.AddComponentParameter(79, "Selected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Modules.Ticket.Blazor.Shared.DropdownItem>(this.SelectedDepartmentType));
                        // A choice replaces SelectedDepartmentType, whose Id the submit parses
                        // into Ticket.DepartmentBaseInfoId.
                        __builder4.AddComponentParameter(80, "SelectedChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Modules.Ticket.Blazor.Shared.DropdownItem>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Modules.Ticket.Blazor.Shared.DropdownItem>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.SelectedDepartmentType = __value, this.SelectedDepartmentType))));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(81, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(82);
                __builder2.AddComponentParameter(83, "StyleClass", "mt-4");
                __builder2.AddComponentParameter(84, "Vertical", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddComponentParameter(85, "Align", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddAttribute(86, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.Label>(87);
                    __builder3.AddComponentParameter(88, "Size", "small");
                    __builder3.AddAttribute(89, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddContent(90, "توضیحات");
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(91, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.TextArea>(92);
                    __builder3.AddComponentParameter(93, "Rows", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(5));
                    // The description box binds through Value and ValueChanged only, and there is
                    // no ValidationMessage for it. Any annotation error on Description therefore
                    // reaches the user only through ValidationMessages after a save attempt.
                    __builder3.AddComponentParameter(94, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Ticket.Description));
                    __builder3.AddComponentParameter(95, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.Ticket.Description = __value, this.Ticket.Description))));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(96, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(97);
                __builder2.AddComponentParameter(98, "StyleClass", "mt-4");
                __builder2.AddComponentParameter(99, "Vertical", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddComponentParameter(100, "Align", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddAttribute(101, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.Label>(102);
                    __builder3.AddComponentParameter(103, "Value", "پیوست ها");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(104, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.Upload>(105);
                    // Each upload event hands its UploadBase64Request to OnTicketAttachmentChange,
                    // which stores it on Ticket.
                    __builder3.AddComponentParameter(106, "FilesChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Melvelin.Shared.FileStoring.AbpBlobs.UploadBase64Request>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Melvelin.Shared.FileStoring.AbpBlobs.UploadBase64Request>(this, OnTicketAttachmentChange)));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(107, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Components.MessageListBox>(108);
                // Shows the error texts gathered during the last failed annotation check.
                // OnNewTicketSubmit replaces the list at the start of each save, so old messages
                // vanish on the next render.
                __builder2.AddComponentParameter(109, "Messages", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<string>>(this.ValidationMessages));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(110, "\r\n\r\n\t");
                __builder2.OpenComponent<Modules.Ticket.Blazor.Layout.FlexLayout>(111);
                __builder2.AddComponentParameter(112, "StyleClass", "mt-3");
                __builder2.AddAttribute(113, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.Button>(114);
                    __builder3.AddComponentParameter(115, "Value", "ذخیره");
                    // The handler returns a task, so the form renders again once the submission
                    // ends. The IsSaving flag keeps a second click out while a save is running.
                    __builder3.AddComponentParameter(116, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new System.Func<Task>(OnNewTicketSubmit))));
                    // Loading and Disabled both follow IsSaving, so the spinner and the disabled
                    // state always switch together.
                    __builder3.AddComponentParameter(117, "Loading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.IsSaving));
                    __builder3.AddComponentParameter(118, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.IsSaving));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(119, "\r\n\t\t");
                    __builder3.OpenComponent<Modules.Ticket.Blazor.Components.Button>(120);
                    __builder3.AddComponentParameter(121, "Severity", "secondary");
                    // Closing skips validation and the ticket service completely, and leaves
                    // Ticket as it is.
                    __builder3.AddComponentParameter(122, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => OnClosing.InvokeAsync())));
                    __builder3.AddComponentParameter(123, "Value", "بستن");
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }

        #region Properties
        /// <summary>
        /// Ticket is public but is not a Parameter. OnInitializedAsync replaces it with a new
        /// request, so any value set before initialization is lost.
        /// </summary>
        public CreateTicketRequest Ticket { get; set; }
        /// <summary>
        /// True only while OnNewTicketSubmit is running. The finally block resets it on every exit
        /// path.
        /// </summary>
        private bool IsSaving { get; set; } = false;

        /// <summary>
        /// This callback is never invoked inside this component. Completion is reported through
        /// OnClosing instead.
        /// </summary>
        [Parameter] public EventCallback<int> OnSubmitChange { get; set; }
        /// <summary>
        /// The argument is nullable, so the parent gets a value on a successful save and null from
        /// the close button.
        /// </summary>
        [Parameter] public EventCallback<int?> OnClosing { get; set; }

        #endregion
        /// <summary>
        /// Only the latest upload event is kept. A second file replaces the earlier request on
        /// Ticket rather than adding to it.
        /// </summary>
        private void OnTicketAttachmentChange(UploadBase64Request request)
        {
            Ticket.UploadFile = request;
        }

        
        /// <summary>
        /// Runs the annotation check and the dropdown check, then fills the four foreign-key Guids
        /// and sends the request. A service result that is null, or any exception, shows an error
        /// toast and leaves the form open so the user can edit and retry.
        /// </summary>
        private async Task OnNewTicketSubmit()
        {

            // The flag is set before the try, so the finally always sees it and clears it
            // whichever path the method takes.
            IsSaving = true;
            try
            {
                ICollection<ValidationResult> results;
                // Starting with a new empty list means messages from an earlier attempt do not
                // pile up with the new ones.
                ValidationMessages = [];
                // The && operator short-circuits. CheckValidation, with its toasts, runs only
                // after every annotation on Ticket has passed. For example, an empty Title that is
                // marked Required stops the save here, and no dropdown toast appears.
                if (Validate(Ticket, out results) && CheckValidation())
                {
                    // Guid.Parse throws a FormatException when an Id is not Guid text. That
                    // exception is handled by the catch below, which shows the generic error
                    // toast. CheckValidation has already rejected null Ids.
                    Ticket.SystemTypeBaseInfoId = Guid.Parse(SelectedSystemType.Id);
                    Ticket.LicenseId = Guid.Parse(SelectedLicense.Id);
                    Ticket.TypeBaseInfoId = Guid.Parse(SelectedTicketType.Id);
                    Ticket.DepartmentBaseInfoId = Guid.Parse(SelectedDepartmentType.Id);
                    // On success the parent receives 1 through OnClosing. The close button invokes
                    // OnClosing with no argument, so the parent sees null there and can tell the
                    // two cases apart. A call the server refuses gives null and the error toast.
                    if (await _ticketService.CreateAsync(Ticket) != null)
                    {
                        // The success toast is shown before OnClosing, so the message is already
                        // queued if the parent removes this component on close.
                        ToastService.Show("تیکت شما با موافقیت ارسال گردید");
                        await OnClosing.InvokeAsync((int)DialogResult.Ok);
                    }
                    else
                    {
                        // The form stays open with Ticket untouched, so the user can press save
                        // again once IsSaving clears.
                        ToastService.Show(" با خطا مواجه گردید");
                    }
                }
                else
                {
                    // results holds entries only when Validate failed. If annotations passed but
                    // CheckValidation returned false, the loop finds nothing, and the user sees
                    // only CheckValidation's toast.
                    foreach (ValidationResult result in results)
                    {
                        ValidationMessages.Add(result.ErrorMessage);    
                    }
                    IsSaving = false;
                }

            }
            catch (Exception)
            {
                // This catches failures from Guid.Parse, the ticket service and the OnClosing
                // handler alike. All of them show the same toast, and the exception itself is
                // discarded.
                ToastService.Show(" با خطا مواجه گردید");
                IsSaving = false;
            }
            finally
            {
                // Clearing the flag here covers success too. The re-render after the handler's
                // task completes then shows the save button enabled again.
                IsSaving = false;
            }
        }
        [Inject]
        private ICustomerService _customerService
        {
            get;
            set;
        }
       
        /// <summary>
        /// Checks every data-annotation attribute on the object's own properties, because the last
        /// argument asks for all properties and not just Required ones. Properties that hold nested
        /// objects are not validated recursively. The out list is always assigned, even when the
        /// method returns true, so callers can read it either way.
        /// </summary>
        private static bool Validate<T>(T instance, out ICollection<ValidationResult> results)
        {
            results = new List<ValidationResult>();
            // ValidationContext rejects a null instance. Ticket is non-null here only because
            // OnInitializedAsync created it.
            return Validator.TryValidateObject(instance, new ValidationContext(instance), results, true);
        }
        [Inject]
        private IWebStorageManager _localStorageManager { get; set; }

        /// <summary>
        /// Each list is filled once during initialization by appending, and is never cleared. The
        /// DropDown components receive these same list instances as their Items.
        /// </summary>
        List<DropdownItem> DepartmentTypeList = [];
        List<DropdownItem> TicketTypeList = [];
        List<DropdownItem> SystemTypeList = [];
        List<DropdownItem> LicensesList = [];


        /// <summary>
        /// These items stay in place until the matching DropDown raises SelectedChanged.
        /// CheckValidation rejects any whose Id is null, and the submit parses each Id as a Guid.
        /// </summary>
        DropdownItem SelectedDepartmentType = new DropdownItem();
        DropdownItem SelectedTicketType = new DropdownItem();
        DropdownItem SelectedSystemType = new DropdownItem();
        DropdownItem SelectedLicense = new DropdownItem();

        private ModalParameters Params { get; set; } = new ModalParameters();
        private void SaveAsync()
        {
        }

        /// <summary>
        /// Ticket and ValidationMessages are assigned before the first await. Blazor can render
        /// while the loaders are pending, and that render needs a non-null Ticket for the EditForm
        /// and its bindings. The four loaders run one after another, so the total wait is their
        /// sum. An exception in any of them stops the ones after it.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Ticket = new CreateTicketRequest();
            ValidationMessages = [];
            await GetDepartmentTypeList();
            await GetTicketTypeList();
            await GetSystemTypeList();
            await GetLicensesList();
        }
        /// <summary>
        /// Loads departments in a single call with the fixed arguments 100 and 1. Only the items in
        /// that one response become options, each keeping the entry's Id as text and its Title as
        /// the shown name.
        /// </summary>
        private async Task GetDepartmentTypeList()
        {
            // Filter has to be created here because the next line writes EnumId into it.
            GetBaseInfoPaginatedRequest baseInfoPaginatedRequest = new() { Filter = new() };
            baseInfoPaginatedRequest.Filter.EnumId = (int)BaseInfoStatuses.Department;
            PaginationResponse<BaseInfoResponse> paginationResult = await _baseInfoService.GetPaginatedAsync(baseInfoPaginatedRequest, 100, 1);
            foreach (BaseInfoResponse item in paginationResult.Items)
            {
                DepartmentTypeList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
            }
        }
        /// <summary>
        /// Loads ticket-type options in the same way, with the TicketType filter value.
        /// </summary>
        private async Task GetTicketTypeList()
        {
            GetBaseInfoPaginatedRequest baseInfoPaginatedRequest = new() { Filter = new() };
            baseInfoPaginatedRequest.Filter.EnumId = (int)BaseInfoStatuses.TicketType;
            PaginationResponse<BaseInfoResponse> paginationResult = await _baseInfoService.GetPaginatedAsync(baseInfoPaginatedRequest, 100, 1);
            foreach (BaseInfoResponse item in paginationResult.Items)
            {
                TicketTypeList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
            }
        }
        /// <summary>
        /// Loads system-type options in the same way, with the SystemType filter value.
        /// </summary>
        private async Task GetSystemTypeList()
        {
            GetBaseInfoPaginatedRequest baseInfoPaginatedRequest = new() { Filter = new() };
            baseInfoPaginatedRequest.Filter.EnumId = (int)BaseInfoStatuses.SystemType;
            PaginationResponse<BaseInfoResponse> paginationResult = await _baseInfoService.GetPaginatedAsync(baseInfoPaginatedRequest, 100, 1);
            foreach (BaseInfoResponse item in paginationResult.Items)
            {
                SystemTypeList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
            }
        }
        /// <summary>
        /// Asks for at most 100 licenses in one request. The Id is stored as text so the submit can
        /// turn it back into a Guid with Guid.Parse.
        /// </summary>
        private async Task GetLicensesList()
        {
            var result = await _customerLicenseService.GetPaginatedAsync(new() { MaxResultCount = 100 });
            foreach (var item in result.Items)
            {
                LicensesList.Add(new DropdownItem { Id = item.Id.ToString(), Name = item.Title });
            }
        }

        /// <summary>
        /// Serves the three base-info lookups, which differ only in the EnumId they filter on.
        /// </summary>
        [Inject] private IBaseInfoService _baseInfoService { get; set; }
        /// <summary>
        /// Used only by OnNewTicketSubmit. A null result from CreateAsync is treated as a failed
        /// save.
        /// </summary>
        [Inject] private ITicketService _ticketService { get; set; }
        private void SystemTypeSelected(TicketResponse selectedItem)
        {
            Ticket.SystemTypeBaseInfoId = selectedItem.Id;
        }
        private void TicketTypeSelected(TicketResponse selectedItem)
        {
            Ticket.TypeBaseInfoId = selectedItem.Id;
        }
        async Task SingleUpload(InputFileChangeEventArgs e)
        {
            MemoryStream ms = new();
            await e.File.OpenReadStream(512000).CopyToAsync(ms);
            ms.ToArray();
        }

        private void DepartmentSelected(DropdownItem selectedItem)
        {
            Ticket.DepartmentBaseInfoId = Guid.Parse(selectedItem.Id);
        }
        private void SystemTypeBaseSelected(DropdownItem selectedItem)
        {
            Ticket.SystemTypeBaseInfoId = Guid.Parse(selectedItem.Id);
        }
        private void TypeTicketSelected(DropdownItem selectedItem)
        {
            Ticket.TypeBaseInfoId = Guid.Parse(selectedItem.Id);
        }
        private void LicenceSelected(DropdownItem selectedItem)
        {
            Ticket.LicenseId = Guid.Parse(selectedItem.Id);
        }
        /// <summary>
        /// The same list instance is handed to MessageListBox on each render. OnNewTicketSubmit
        /// swaps in a new one before adding messages.
        /// </summary>
        private List<string> ValidationMessages = [];
        /// <summary>
        /// Checks the dropdowns in a fixed order: ticket type, system type, license, then
        /// department. It stops at the first missing choice, shows that toast and returns false.
        /// For example, with both ticket type and license unset, only the ticket-type toast
        /// appears. Once that is picked, the next save attempt reports the license.
        /// </summary>
        public bool CheckValidation()
        {
            if (SelectedTicketType.Id == null)
            {
                ToastService.Show("ورودنوع تیکت الزامی است");
                return false;
            }

            // This is reached only when a ticket type is chosen, so at most one toast appears per
            // save attempt.
            if (SelectedSystemType.Id == null)
            {
                ToastService.Show("ورود نوع سیستم الزامی است");
                return false;
            }
            if (SelectedLicense.Id == null)
            {
                ToastService.Show("انتخاب شرکت الزامی است");
                return false;
            }
            // Department is checked last, so its toast shows only after the other three dropdowns
            // have values.
            if (SelectedDepartmentType.Id == null)
            {
                ToastService.Show("ورود دپارتمان الزامی است");
                return false;
            }
            return true;
        }

   
    }
}
