/*
 * Shows a paged grid of users and handles their create, edit, detail and delete dialogs. Paging
 * state flows from the CurrentPage and BucketSize query values, whose setters keep SkipCount in
 * step, into GetUsersAsync, which stores the service's page in LoadModel and copies its items into
 * Model for display. RefreshGrid wraps that load with the Refreshing flag, a re-render and a
 * toast, and the dialog-closing handlers and DeleteUser go through it. filter narrows Model in
 * memory from LoadModel without calling the service.
 */
using Microsoft.AspNetCore.Components;
using Modules.Ticket.Blazor.Services;
using Modules.Ticket.Blazor.Shared.Components.DataGrid;
using Melvelin.Shared.Auth.Users;
using Melvelin.Ticketing.Core.Domain.Shared;

namespace Modules.Ticket.Blazor.Pages.Account;

[Route("/users")]
public partial class Users : ComponentBase
{
    /// <summary>
    /// Row last picked by EditUser or ViewDetailUser, kept so the edit or detail dialog can bind to
    /// it.
    /// </summary>
    private UserResponse User;

    [SupplyParameterFromQuery(Name = "id")]
    public string EditUserPath { get; set; }


    [SupplyParameterFromQuery(Name = "id")]
    public string ViewdetailUserPath { get; set; }

    [Inject] NavigationManager _navigator { get; set; }
    [Inject] private IUserService _userService { get; set; }

    /// <summary>
    /// The list actually shown, which is either all of LoadModel.Items or a filtered subset built
    /// by filter.
    /// </summary>
    private IReadOnlyList<UserResponse> Model { get; set; }
    [Parameter] public GetUserPaginatedResponse LoadModel { get; set; }

    [Parameter]
    public string Sorting { get; set; } = "CreationTime DESC";

    [SupplyParameterFromQuery(Name = "q")]
    public string Query { get; set; }

    [Parameter]
    public int SkipCount { get; set; }

    private int _CurrentPage = 1;
    private int _BucketSize = 30;

    [SupplyParameterFromQuery]
    public int BucketSize
    {
        get => _BucketSize;
        // Recomputes the offset from the current page; for example, page 3 with a size of 30 gives
        // SkipCount (3 - 1) * 30 = 60.
        set
        {
            _BucketSize = value;
            InvokeAsync(async () =>
            {
                SkipCount = (CurrentPage - 1) * value;
            });
        }
    }

    [SupplyParameterFromQuery]
    public int CurrentPage
    {
        get => _CurrentPage;
        // Same offset rule as BucketSize but keyed on the new page, so page 1 always yields
        // SkipCount 0.
        set
        {
            _CurrentPage = value;

            InvokeAsync(async () => { SkipCount = (value - 1) * BucketSize; });
        }
    }

    public bool Refreshing { get; set; } = false;
    public bool Fetching { get; set; } = false;
    public bool ShowToast { get; set; }
    public string ToastSummery { get; set; }

    public bool NewUserDialogVisibility { get; set; } = false;
    public bool EditUserDialogVisibility { get; set; } = false;
    public bool ViewDetailUserDialogVisibility { get; set; } = false;


    #region ComponentBase

    protected override async Task OnInitializedAsync()
    {
        await GetUsersAsync();
    }

    #endregion

    private async Task GetUsersAsync()
    {
        // Paging comes from SkipCount, which the property setters keep in step, while sorting is
        // fixed here to newest first.
        var request = new GetUserPaginatedRequest()
        {
            SkipCount = SkipCount,
            MaxResultCount = BucketSize,
            Filter = new UserFilter(),
            Sorting = "CreationTime DESC",
        };
        LoadModel = await _userService.GetPaginatedAsync(request, BucketSize, CurrentPage);
        Model = LoadModel.Items.ToList();
    }


    private void NewUser()
    {
        NewUserDialogVisibility = true;
    }

    /// <summary>
    /// The page is set before the size, so the BucketSize setter recomputes SkipCount against the
    /// new page rather than the old one.
    /// </summary>
    private async Task FetchPageData(int pageSize, int currentPage)
    {
        CurrentPage = currentPage;
        BucketSize = pageSize;
        Fetching = true;
        await RefreshGrid();
        Fetching = false;
    }

    /// <summary>
    /// Reloads the current page, then forces a render so the grid shows the new Model before the
    /// toast appears.
    /// </summary>
    private async Task RefreshGrid()
    {
        Refreshing = true;
        await GetUsersAsync();
        Refreshing = false;
        StateHasChanged();
        ToastService.Show("بروزرسانی انجام شد.");
    }


    public void EditUser(UserResponse user)
    {
        User = user;
        StateHasChanged();
        EditUserDialogVisibility = true;
    }

    public void ViewDetailUser(UserResponse user)
    {
        try
        {
            User = user;
            StateHasChanged();
            ViewDetailUserDialogVisibility = true;
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public async Task DeleteUser(UserResponse user)
    {
        try
        {
            DeleteUserRequest request = new DeleteUserRequest
            {
                Id = user.Id
            };
            // A null response leaves the grid as it is and shows no toast, while an exception from
            // the service shows the failure toast instead.
            var response = await _userService.DeleteAsync(request);

            if (response != null)
            {
                await RefreshGrid();
                ToastService.Show("با موفقیت حذف شد.");
            }
        }
        catch (Exception)
        {
            ToastService.Show("امکان حذف کاربر مورد نظر وجود ندارد.");
        }
    }

    public void DetailsUser(UserResponse user)
    {
        Console.WriteLine(user.FullName);
    }

    /// <summary>
    /// Replaces the whole query string with only the id, so any q, CurrentPage or BucketSize values
    /// in the URL are dropped on navigation.
    /// </summary>
    private void QueryParamsChange(Guid id)
    {
        UriBuilder uriBuilder = new UriBuilder(_navigator.Uri);
        uriBuilder.Query = $"id={id}";
        _navigator.NavigateTo($"{uriBuilder}");
    }

    /// <summary>
    /// An Ok result closes the dialog and refreshes the grid, and an Error result shows a toast.
    /// Any other value, including null, only hides the dialog.
    /// </summary>
    public async void NewUserDialogClosing(int? mode)
    {
        switch (mode)
        {
            case (int)DialogResult.Ok: //create
                NewUserDialogVisibility = false;
                Refreshing = true;
                await RefreshGrid();
                Refreshing = false;
                break;

            case (int)DialogResult.Error:
                ToastService.Show("با خطا مواجه شد");
                break;
        }

        NewUserDialogVisibility = false;
    }

    /// <summary>
    /// The list is reloaded on every close, cancel included, through GetUsersAsync directly, so no
    /// refresh toast is shown.
    /// </summary>
    public async Task EditDialogClose(int? mode)
    {
        switch (mode)
        {
            case (int)DialogResult.Ok:
                EditUserDialogVisibility = false;
                break;

            case (int)DialogResult.Error:
                ToastService.Show("با خطا مواجه شد");
                break;
        }

        EditUserDialogVisibility = false;
        await GetUsersAsync();
    }

    public async Task ViewDetailDialogClose()
    {
        ViewDetailUserDialogVisibility = false;
        Refreshing = true;
        await RefreshGrid();
        Refreshing = false;
    }

    /// <summary>
    /// Matching is case-sensitive on UserName or FullName. Text containing the first literal also
    /// keeps all inactive users, and text equal to the second literal also keeps all active users.
    /// </summary>
    public void filter(string text)
    {
        if (text.IsNullOrEmpty())
        {
            Model = LoadModel.Items.ToList();
        }
        else if (text.Contains("غیر"))
        {
            Model = LoadModel?.Items
                ?.Where(c => c.UserName.Contains(text) || c.FullName.Contains(text) || !c.IsActive)
                .ToList();
        }
        else if (text == "فعال")
        {
            Model = LoadModel?.Items?.Where(c => c.UserName.Contains(text) || c.FullName.Contains(text) || c.IsActive)
                .ToList();
        }
        else
        {
            Model = LoadModel?.Items?.Where(c => c.UserName.Contains(text) || c.FullName.Contains(text)).ToList();
        }

        StateHasChanged();
    }
}
