/*
 * Keeps the stored login token usable. IsExpired reads the token saved under AuthTokenKey and
 * reports whether the refresh token or the access token's JWT exp claim has passed. Renew posts
 * that stored token to the refresh endpoint and writes the new access token, refresh token and
 * expiry back under the same key. A missing token counts as expired, and a failed renewal leaves
 * the stored token unchanged and returns false.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Modules.Ticket.Blazor.Enums;
using Modules.Ticket.Blazor.Interfaces;
using Modules.Ticket.Blazor.Models.Acounting;
using Modules.Ticket.Blazor.Services;
using Newtonsoft.Json;
using static System.Net.Http.HttpClient;

namespace Modules.Ticket.Blazor.Shared
{
    public class TokenManager : ITokenManager
    {
        private readonly IWebStorageManager _localStorage;
        private readonly HttpClient _httpClient;

        public TokenManager(IWebStorageManager localStorage, HttpClient httpClient)
        {
            _localStorage = localStorage;
            _httpClient = httpClient;
        }

        public async Task<bool> IsExpired()
        {
            var tokenContract = await _localStorage.GetItemAsync<LoginToken>("AuthTokenKey");
            if (tokenContract != null && !String.IsNullOrEmpty(tokenContract.AccessToken))
            {
                // Each expiry is moved 30 seconds earlier, so a token that expires in 20 seconds
                // already reports expired.
                int timeMargin = -30; // seconds
                // The stored refresh expiry is checked first, before the access token is decoded.
                if (tokenContract.RefrehTokenExpiration.AddSeconds(timeMargin) < DateTime.Now)
                {
                    Console.WriteLine($"True IsExpired RefrehTokenExpiration: {tokenContract.RefrehTokenExpiration}");
                    return true;
                }
                var tokenHandler = new JwtSecurityTokenHandler();
                var tokenS = tokenHandler.ReadJwtToken(tokenContract.AccessToken);
                // exp is in Unix seconds; it is turned into local time to compare with
                // DateTime.Now. ReadJwtToken only decodes the token and does not check its
                // signature.
                var date = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(tokenS.Payload["exp"])).LocalDateTime.AddSeconds(timeMargin);
                if (date < DateTime.Now)
                {
                    Console.WriteLine($"True IsExpired AccessToken ExpirationTime: {tokenS.Payload["exp"]} # {date}");
                    return true;
                }
                return false;
            }
            Console.WriteLine("True IsExpired There is no token!");
            return  true;
        }

        public async Task<bool> Renew()
        {
            var contract = await _localStorage.GetItemAsync<LoginToken>("AuthTokenKey");
            if (contract != null && !String.IsNullOrEmpty(contract.RefreshToken))
            {
                try
                {
                    var result = await RefreshRequest(contract);
                    // Both new tokens must be non-empty; the empty LoginToken that RefreshRequest
                    // returns on a non-200 response fails this check, so Renew returns false.
                    if (result != null && !String.IsNullOrEmpty(result.AccessToken) && !String.IsNullOrEmpty(result.RefreshToken))
                    {
                        // The stored object is updated in place, so its other fields are kept when
                        // it is saved back.
                        contract.AccessToken = result.AccessToken;
                        contract.RefreshToken = result.RefreshToken;
                        contract.RefrehTokenExpiration = result.RefrehTokenExpiration;
                        await _localStorage.SetItemAsync("AuthTokenKey", contract);
                        return true;
                    }

                }
                catch (Exception ex )
                {
                    Console.WriteLine(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Posts the whole stored token as JSON to a relative path, which resolves against the
        /// HttpClient's BaseAddress.
        /// </summary>
        private async Task<LoginToken> RefreshRequest(LoginToken contract)
        {
            var content = AuthService.GetHttpContent(ContentType.JsonContent, contract);
            HttpResponseMessage response = await _httpClient.PostAsync("/api/auth/user/refresh", content);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<RootObject<LoginToken>>(await response.Content.ReadAsStringAsync()).Data;
            }
            return new LoginToken();
        }

    }
}
