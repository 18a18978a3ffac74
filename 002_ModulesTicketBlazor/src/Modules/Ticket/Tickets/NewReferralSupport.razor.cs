using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared;
using Modules.Ticket.Cases;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Modules.Ticket.Blazor.Shared.Components;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Tickets;

/// <summary>
/// This component refers a ticket to a support expert.
/// </summary>
public partial class NewReferralSupport
{
    [Inject]
    private IUserService _userService { get; set; }
    [Inject]
    private ICaseService _caseService { get; set; }
    [Parameter]
    public CreateCaseRequest CaseInfo { get; set; } = new CreateCaseRequest { Type = TicketAction.REFERRAL, Status = (int)TicketStatuses.WAIT_EXPERT };

    /// <summary>
    /// List of support experts
    /// </summary>
    public List<DropdownItem> ListModel { get; set; } = new();
    public DropdownItem SelectedRefered { get; set; } = new DropdownItem();

    private List<string> ValidationMessages = new List<string>();
    [Parameter]
    public Guid TicketId { get; set; }
    /// <summary>
    /// check for loading icons
    /// If value is true, then the window of loading icons appears.
    /// If the value is false, it disappears.
    /// </summary>
    public bool IsPending { get; set; }
    [Parameter]
    public EventCallback<int?> OnClosing { get; set; }

    private Task HandleItemSelected(DropdownItem selectedItem)
    {
        CaseInfo.ReferralUserId = Guid.Parse(selectedItem.Id);
        return Task.CompletedTask;
    }

    private void OnUploadFileChange(UploadBase64Request request)
    {
        CaseInfo.UploadFile = request;
    }
    protected override async Task OnInitializedAsync()
    {
        await GetSupportList();
        ValidationMessages = new List<string>();
        // TicketId is a parameter, so it is copied into the request after the parameters are set.
        CaseInfo.TicketId = TicketId;
    }
    /// <summary>  
    /// Loads the support experts into the dropdown list.
    /// </summary>  
    /// <returns></returns>  
    private async Task GetSupportList()
    {
        var request = new GetSupportListRequest();
        // Only the first page of up to 100 experts is requested, so the dropdown lists at most 100
        // names.
        var result = await _caseService.GetSupportList(request, 100, 1);
        foreach (var item in result.Items)
        {
            ListModel.Add(new DropdownItem() { Id = item.Id.ToString(), Name = item.FullName });
        }
    }

    /// <summary>  
    /// This is a generic function that can be used to validate any type object.  
    /// </summary>  
    /// <param name="instance">object  
    /// </param>  
    /// <param name="results"> validation results  
    /// </param>  
    /// <returns> validation status  
    /// </returns>  
    static bool Validate<T>(T instance, out ICollection<ValidationResult> results)
    {
        results = new List<ValidationResult>();
        // Passing validateAllProperties true checks every annotation, not just Required ones.
        return Validator.TryValidateObject(instance, new ValidationContext(instance), results, validateAllProperties: true);
    }
    /// <summary>  
    /// This function submits the referral of the ticket.  
    /// </summary>  
    /// <returns>  
    /// A Void task  
    /// </returns>
    private async void OnNewCaseSubmit()
    {
        try
        {
            IsPending = true;
            ICollection<ValidationResult> results = new List<ValidationResult>();
            // Messages from an earlier attempt are cleared before each submit so only the current
            // failures are shown.
            ValidationMessages = new List<string>();
            // The dropdown starts with an empty DropdownItem whose Id is null, so a null Id means
            // no expert was picked yet.
            if (SelectedRefered.Id != null)
            {
                // Validation runs the data annotations on CaseInfo itself, so its messages are
                // shown in the list under the attachment field rather than through the EditForm's
                // own validation.
                if (Validate(CaseInfo, out results))
                {
                    // The expert id is copied from the dropdown here rather than through
                    // HandleItemSelected, so it is only set once a selection exists and validation
                    // has passed.
                    CaseInfo.ReferralUserId = Guid.Parse(SelectedRefered.Id);

                    var result = await _caseService.CreateAsync(CaseInfo);
                    IsPending = false;

                    var id = result.Id;
                    ToastService.Show("با موفقیت ارجاع شد.");
                    await OnClosing.InvokeAsync((int)DialogResult.Ok);
                }
                else
                {
                    foreach (var item in results)
                    {
                        ValidationMessages.Add(item.ErrorMessage);
                    }
                    IsPending = false;
                }
            }
            else
            {
                MessageBox.Warn("انتخاب ارجاع کننده الزامی است.");
                IsPending = false;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Error("خطایی در سرور رخ داده است");
            // Any failure closes the dialog with code 2, while success closes it with code 1, so
            // the parent can tell the two outcomes apart.
            await OnClosing.InvokeAsync((int)DialogResult.Error);
        }
    }
}
