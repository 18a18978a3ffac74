using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Cases;
using Melvelin.Shared.FileStoring.AbpBlobs;
using System.ComponentModel.DataAnnotations;

namespace Modules.Ticket.Tickets
{
    /// <summary>
    /// The customer's new message on a ticket: the same form and request as NewMessageSupport,
    /// without the task number, sent as a customer message.
    /// </summary>
    public partial class NewMessageCustomer
    {
        [Parameter]
        public Guid TicketId { get; set; }

        public bool IsPending { get; set; }

        [Inject]
        private ICaseService _caseService { get; set; } = default!;

        public CreateCaseRequest CaseInfo { get; set; } = new()
        {
            Type = CaseType.Customer,
            Status = (int)CaseStatuses.Send,
            UploadFile = new UploadBase64Request()
            {
                FileAttributes = new()
            }
        };

        private List<string> ValidationMessages = new List<string>();

        [Parameter]
        public EventCallback<CaseResponse> OnClosing { get; set; }

        protected override void OnInitialized()
        {
            ValidationMessages = new List<string>();
            CaseInfo.TicketId = TicketId;
        }

        void OnUploadFileChange(UploadBase64Request request)
        {
            CaseInfo.UploadFile = request;
        }

        private static bool Validate<T>(T obj, out ICollection<ValidationResult> results)
        {
            results = new List<ValidationResult>();
            return Validator.TryValidateObject(obj, new ValidationContext(obj), results, true);
        }

        async void OnNewCaseSubmit()
        {
            try
            {
                IsPending = true;
                ICollection<ValidationResult>? collection = null;
                ValidationMessages = new List<string>();
                if (Validate(CaseInfo, out collection))
                {
                    var response = await _caseService.CreateAsync(CaseInfo);

                    IsPending = false;

                    // An empty Guid counts as a failed send; the caller then receives null.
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
                    foreach (ValidationResult vr in collection)
                    {
                        ValidationMessages.Add(vr.ErrorMessage);
                    }
                }
            }
            catch (Exception)
            {
                await OnClosing.InvokeAsync(null);

                MessageBox.Error("امکان ارسال پیام وجود ندارد تیکت بسته یا کنسل شده است");
            }
        }
    }
}
