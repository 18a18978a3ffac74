/*
 * Authentication state provider that keeps a JWT in memory and builds the current user from its
 * claims. SetToken replaces the token and notifies subscribers of the new state.
 */
using Microsoft.AspNetCore.Components.Authorization;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Modules.Ticket.Blazor.Utilities;
public class CustomAuthenticationStateProvider : AuthenticationStateProvider
{
    private string _jwtToken;

    public void SetToken(string jwtToken)
    {
        _jwtToken = jwtToken;
        // Passing null or empty signs the user out, since the next state is an anonymous
        // principal.
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
    }

    public override Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        if (string.IsNullOrEmpty(_jwtToken))
        {
            // Return an unauthenticated user if no token
            return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity())));
        }

        // ReadJwtToken decodes the claims and throws on a malformed string, which in SetToken
        // happens before any notification. Passing the non-empty "jwt" type is what makes
        // IsAuthenticated true.
        var claims = new JwtSecurityTokenHandler().ReadJwtToken(_jwtToken).Claims;

        // Create an authenticated user based on the token claims
        return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(claims, "jwt"))));
    }
}
