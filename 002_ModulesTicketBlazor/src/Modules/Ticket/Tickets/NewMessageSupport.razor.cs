/*
 * Code-behind for a Blazor form that creates a support case on a given ticket. CaseInfo starts
 * prefilled as a pending SupportProvider case. OnInitialized copies the TicketId parameter into
 * it, and the upload and dropdown handlers fill in more fields. OnNewCaseSubmit checks the data
 * annotations, sends the case to the case service, and reports the result to the parent through
 * OnClosing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Modules.Ticket.Blazor.Components;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;

using Modules.Ticket.Cases;
using Melvelin.Shared.FileStoring.AbpBlobs;
using System.ComponentModel.DataAnnotations;
using Console = System.Console;


namespace Modules.Ticket.Tickets
{
    public partial class NewMessageSupport
    {
      


        [Parameter]
        public Guid TicketId { get; set; }

         
        
        public bool IsPending { get; set; }
        public bool ShowToast { get; set; } = false;
        public string ToastSummery { get; set; }

        #region Properties

        [Inject]
        private ICaseService _caseService { get; set; } = default!;

        /// <summary>
        /// The upload request starts with an empty FileAttributes object, so the form has one
        /// before any file is chosen. OnUploadFileChange replaces the whole request.
        /// </summary>
        public Modules.Ticket.Cases.CreateCaseRequest CaseInfo { get; set; } = new()
        {
            Type = CaseType.SupportProvider,
            Status = CaseStatus.Pending,
            UploadFile = new UploadBase64Request()
            {
                FileAttributes = new()
            }
        };

        /// <summary>
        /// Holds the error messages from the latest submit. It is reset at the start of each
        /// submit, so old errors do not carry over.
        /// </summary>
        protected List<string> ValidationMessages = new List<string>();


        public string Severity { get; set; }
        public List<DropdownItem> ListModel { get; set; }


        #endregion

        [Parameter]
        public EventCallback<CaseResponse> OnClosing { get; set; }

        protected override void OnInitialized()
        {

            ValidationMessages = new List<string>();
            // This runs only once, so a later change to the TicketId parameter is not copied into
            // CaseInfo.
            CaseInfo.TicketId = TicketId;
        }

        protected void OnUploadFileChange(UploadBase64Request request)
        {
            CaseInfo.UploadFile = request;
        }




        private Task HandleItemSelected(DropdownItem selectedItem)
        {
            // Guid.Parse throws if the item Id is not a GUID.
            CaseInfo.ReferralUserId =Guid.Parse(selectedItem.Id);
            Console.WriteLine("آیتم انتخابی: " + selectedItem.Id + " و " + selectedItem.Name);
            return Task.CompletedTask;
        }


        private static bool Validate<T>(T instance, out ICollection<ValidationResult> results)
        {
            results = new List<ValidationResult>();

            // Passing true checks every validation attribute, not only Required.
            return Validator.TryValidateObject(instance, new ValidationContext(instance), results, true);
        }


        protected async void OnNewCaseSubmit()
        {

            try
            {
                IsPending = true;
                ICollection<ValidationResult>? validationResults = null;
                ValidationMessages = new List<string>();
                if (Validate(CaseInfo, out validationResults))
                {
                    var response = await _caseService.CreateAsync(CaseInfo);

                    IsPending = false;

                    // A response whose Id is Guid.Empty counts as a failure, and the parent then
                    // gets null instead of the case.
                    if (response.Id != Guid.Empty)
                    {
                        ToastService.Show("پیام با موفقیت ثبت شد");
                        await OnClosing.InvokeAsync(response);
                    }
                    else
                    {
                        MessageBox.Error("خطا در ارسال پیام");
                        await OnClosing.InvokeAsync(null);
                    }

                }
                else
                {
                    IsPending = false;
                    // Every failed rule adds its message, so several errors can show at once.
                    foreach (ValidationResult validationResult in validationResults)
                    {
                        ValidationMessages.Add(validationResult.ErrorMessage);
                    }
                }
            }
            catch (Exception)
            {

                // Any exception during validation, the service call or the callbacks lands here.
                // The parent gets null first, then an error box is shown.
                await OnClosing.InvokeAsync(null);

                MessageBox.Error("امکان ارسال پیام وجود ندارد تیکت بسته یا کنسل شده است");
            }

             

            
        }
    }
}
