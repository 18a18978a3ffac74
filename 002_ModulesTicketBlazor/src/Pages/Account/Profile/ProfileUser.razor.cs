/*
 * Loads the signed-in user's profile and customer record when the component initializes, and keeps
 * the profile's roles for display. It then lets the user save their phone number and SMS setting.
 * Update calls UpdateCustomer, which sends those two fields from CustomerModel to the customer
 * service. A non-null response shows a toast and reports Ok through OnClosing, while a null
 * response or an exception reports Error, passed as an int cast of DialogResult.
 */
using Blazored.LocalStorage;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.Auth.Roles;
using Melvelin.Shared.Auth.Users;
using AutoMapper;
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Models.Customer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Blazor.Pages.Account.Profile
{
    public partial class ProfileUser
    {
        [Inject] private ICustomerService _CustomerService { get; set; }
        [Inject] private IUserService _userService { get; set; }
        [Inject] private IRoleService _roleService { get; set; }
        [Inject] private IProfileService _profileService { get; set; }
        public bool VisibilityChangePassword { get; set; } = false;

        [Parameter] public bool IsCustomer { get; set; } = true;
        private bool IsSaving { get; set; } = false;
        /// <summary>
        /// Starts as an empty instance so bindings have an object before the profile loads, since
        /// Blazor can render while initialization awaits.
        /// </summary>
        [Parameter] public ProfileResponse Model { get; set; } = new ProfileResponse();
        [Parameter] public bool EnableSms { get; set; } = false;
        [Parameter] public GetCustomerByUserIdResponse CustomerModel { get; set; } = new();

        [Parameter] public EventCallback<int?> OnClosing { get; set; }

        private List<RoleResponse> RoleChips = new();


        protected override async Task OnInitializedAsync()
        {
            // Replaces any Model supplied by the parent with the fetched profile.
            Model = await _profileService.GetProfile(new ProfileRequest());

            Console.WriteLine(JsonSerializer.Serialize(Model));

            // Null when the profile or its Roles is null.
            RoleChips = Model?.Roles?.ToList();
            // Also overwrites the CustomerModel parameter.
            CustomerModel = await _CustomerService.GetByUserIdAsync(new GetCustomerByUserIdRequest());
        }
        public async Task Update()
        {
            try
            {
                var response = await UpdateCustomer();
                if (response != null)
                {
                    ToastService.Show("اطلاعات مربوط به ارسال پیامک ویرایش شد");
                    await OnClosing.InvokeAsync((int)DialogResult.Ok);

                }
                else
                {
                    OnClosing.InvokeAsync((int)DialogResult.Error);

                }
            }
            catch (Exception ex)
            {
                // Any failure from the service only becomes an Error result for the parent.
                OnClosing.InvokeAsync((int)DialogResult.Error);

            }
        }

        public async Task<UpdateCustomerByUserIdResponse> UpdateCustomer()
        {
            // Only these two fields are sent. Other CustomerModel data is not part of the update.
            var request = new UpdateCustomerByUserIdRequest()
            {
                PhoneNumber = CustomerModel.PhoneNumber,
                SmsEnable = CustomerModel.SmsEnable,

            };

            return await _CustomerService.UpdateByUserIdAsync(request);

        }
    }
}
