/*
 * Keeps the HttpClient's bearer token in step with a LoginToken held in web storage under
 * "AuthTokenKey". The constructor sets the base address from configuration and starts applying any
 * stored token, and HasToken waits for that. Login and RefreshToken post JSON. On HTTP 200 they
 * store the token, set the Authorization header, query the authentication state provider and fetch
 * the profile to store "UserId". Logout clears both keys and the header only on server success.
 * All state lives in that storage and in the client's default headers, which later requests on
 * this client reuse.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor.Models.Acounting;
using Modules.Ticket.Blazor.Shared;
using Newtonsoft.Json;
using Melvelin.Shared.Auth.Users;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Modules.Ticket.Blazor.Enums;
namespace Modules.Ticket.Blazor.Services;


public class AuthService
{
	#region Fields

	private readonly HttpClient _httpClient;
	private IWebStorageManager _localStorageManager;
	private IConfiguration _configuration;
	private readonly AuthenticationStateProvider _authenticationStateProvider;
	private readonly Task _storedTokenApplied;

	#endregion
	#region Constructors

	public AuthService(HttpClient httpClient, IWebStorageManager webStorageManager, AuthenticationStateProvider authStateProvider, IConfiguration configuration)
	{
		_httpClient = httpClient;
		_configuration = configuration;
		// The client takes this value as BaseAddress, so relative endpoints such as
		// "api/auth/user/profile" resolve against it; HttpClient rejects a BaseAddress change once
		// it has sent a request.
		var baseUrl = configuration["BaseUrl"] ?? "http://localhost:44327/";
		Console.WriteLine(baseUrl);
		_httpClient.BaseAddress = new Uri(baseUrl);
		_localStorageManager = webStorageManager;
		_authenticationStateProvider = authStateProvider;
        // The constructor returns before the stored token is read and applied; HasToken waits
        // for it, so the requests that follow a token check carry it.
        _storedTokenApplied = SetTokenFromLocalStorage();
    }

	#endregion


	#region Line Item Methods


	public async Task<bool> HasToken()
	{
		await _storedTokenApplied;
		// Only the presence of a stored token is checked; its expiry is not looked at.
		return await _localStorageManager.GetItemAsync<LoginToken>("AuthTokenKey") != null;
	}
	public async Task<MessageContract<T>> Login<T>(UserLoginInfo userInfo)
	{
		var contents = GetHttpContent(ContentType.JsonContent, userInfo);
		var response = await _httpClient.PostAsync(userInfo.Endpoint, contents);
		var body = await response.Content.ReadAsStringAsync();
		// Only 200 counts as success; any other status, including other 2xx codes, sends the body
		// to the Error branch.
		var success = (response.StatusCode == HttpStatusCode.OK);
		var result = new MessageContract<T>() { IsSuccess = success };

		if (success)
		{
			// The same body is parsed twice: once as RootObject<LoginToken> to pull the token, and
			// once as the caller's T for the returned result.
			var data = JsonConvert.DeserializeObject<RootObject<LoginToken>>(body);
			await _localStorageManager.SetItemAsync("AuthTokenKey", data.Data);
			setToken(data.Data.AccessToken);
			result.Result = JsonConvert.DeserializeObject<T>(body);
			// The token is stored and the header set before this point, and SetCurrentUserId
			// depends on that order because its profile request uses the header set just above.
			await _authenticationStateProvider.GetAuthenticationStateAsync();
			await SetCurrentUserId();
		}
		else
		{
			result.Error = JsonConvert.DeserializeObject<Error>(body);
		}
		return result;
	}
	public async Task<MessageContract<T>> RefreshToken<T>(RefreshRequest request)
	{
		var contents = GetHttpContent(ContentType.JsonContent, request);
		// Same flow as Login, but posts to request.Route and stores the renewed token in its
		// place.
		var response = await _httpClient.PostAsync(request.Route, contents);
		var body = await response.Content.ReadAsStringAsync();
		var success = (response.StatusCode == HttpStatusCode.OK);
		var result = new MessageContract<T>() { IsSuccess = success };

		if (success)
		{
			var data = JsonConvert.DeserializeObject<RootObject<LoginToken>>(body);
			await _localStorageManager.SetItemAsync("AuthTokenKey", data.Data);
			setToken(data.Data.AccessToken);
			result.Result = JsonConvert.DeserializeObject<T>(body);
			await _authenticationStateProvider.GetAuthenticationStateAsync();
			await SetCurrentUserId();
		}
		else
		{
			result.Error = JsonConvert.DeserializeObject<Error>(body);
		}
		return result;
	}

	public async Task<Guid> GetUserIdFromStorage()
	{
		return await _localStorageManager.GetItemAsync<Guid>("UserId");
	}
	public async Task<Guid> SetCurrentUserId()
	{
		// Sent with whatever Authorization header the client currently holds.
		var response = await _httpClient.GetAsync("api/auth/user/profile");
		var profile = new MessageContract<UserProfile>();
		profile.IsSuccess = response.IsSuccessStatusCode;
		if (response.IsSuccessStatusCode)
		{
			var data = JsonConvert.DeserializeObject<RootObject<UserProfile>>(await response.Content.ReadAsStringAsync());
			await _localStorageManager.SetItemAsync<Guid>("UserId", data.Data.Id);
			return data.Data.Id;
		}
		else return Guid.Empty;
	}
	public async Task<bool> Logout(bool fromAllSessions = false)
	{
		// The bool is interpolated as "True" or "False" in the query string.
		var response = await _httpClient.GetAsync($"api/auth/logout?FromAllSessions={fromAllSessions}");
		if (response.IsSuccessStatusCode)
		{
			// The stored token, the user id and the Authorization header are cleared only when the
			// server confirms logout.
			await _localStorageManager.RemoveItemAsync("AuthTokenKey");
			await _localStorageManager.RemoveItemAsync("UserId");
			_httpClient.DefaultRequestHeaders.Authorization = null;
			return true;
		}
		return false;

	}

	/// <summary>
	/// Serialises a request body: StringContent sends data.ToString() as text/plain, JsonContent
	/// sends JSON, and FormUrlEncodedContent or any other value throws ArgumentException.
	/// </summary>
	public static HttpContent GetHttpContent(ContentType contentType, object data)
	{
		switch (contentType)
		{
			case ContentType.StringContent:
				return new StringContent(data.ToString(), Encoding.UTF8, "text/plain");
			case ContentType.JsonContent:
				return new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
			case ContentType.FormUrlEncodedContent:
			default:
				throw new ArgumentException("Invalid content type specified.");
		}
	}
	/// <summary>
	/// Replaces the default header, so every later request sent through this HttpClient carries the
	/// token.
	/// </summary>
	public void setToken(string token)
	{
		_httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
	}
	public async Task SetTokenFromLocalStorage()
	{
		var token = await _localStorageManager.GetItemAsync<LoginToken>("AuthTokenKey");
		// When nothing is stored, any existing Authorization header is left as it is.
		if (token != null)
		{
			setToken(token.AccessToken);
		}
	}
	public async Task<LoginToken> GetTokenFromStorageAsync()
	{
		return await _localStorageManager.GetItemAsync<LoginToken>("AuthTokenKey");
	}
	/// <summary>
	/// Removes only the stored token; the "UserId" entry and the Authorization header stay in
	/// place.
	/// </summary>
	private async Task UnauthorizedAccessExceptionHandler(UnauthorizedAccessException exception)
	{
		await _localStorageManager.RemoveItemAsync("AuthTokenKey");
		await ExceptionHandler(exception);
	}

	private async Task ForbiddenExceptionHandler(MethodAccessException exception)
	{
		await ExceptionHandler(exception);
	}
	private async Task ExceptionHandler(Exception exception)
	{
		await Task.FromResult(true);
	}

	#endregion
}
