/*
 * Supplies Blazor's authentication state from a JWT kept in browser local storage under
 * "accessToken". GetAuthenticationStateAsync first asks the API to check the token, using a client
 * from ApiHttpClientFactory. Only after a success response does it validate the JWT locally with
 * the site's TokenSetting, put it on the shared HttpClient as a bearer header, and raise the
 * state-changed notification. A missing token, a missing client or a non-success response gives an
 * anonymous principal.
 */
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;

namespace AssetManagerUI
{
  public class CustomAuthStateProvider : AuthenticationStateProvider
  {
    private readonly ILocalStorageService _localStorage;
    private readonly HttpClient _http;
    private IOptions<SiteSetting> _siteSetting;
    private ApiHttpClientFactory _apiHttpClientFactory;

    public CustomAuthStateProvider(ILocalStorageService localStorage, HttpClient http, IOptions<SiteSetting> siteSetting, ApiHttpClientFactory apiHttpClientFactory)
    {
      _localStorage = localStorage;
      _http = http;
      _siteSetting = siteSetting;
      _apiHttpClientFactory = apiHttpClientFactory;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
      var token = await _localStorage.GetItemAsStringAsync("accessToken");

      if (token is null)
      {
        return new AuthenticationState(new ClaimsPrincipal());
      }

      var httpClientAuthenticated = await _apiHttpClientFactory.GetAuthenticatedClient();

      if(httpClientAuthenticated is null)
      {
        return new AuthenticationState(new ClaimsPrincipal());
      }

      var response = await httpClientAuthenticated.GetAsync(httpClientAuthenticated?.BaseAddress?.AbsoluteUri + "authentication/validate-token");

      if (response is not null && response.IsSuccessStatusCode)
      {
        var _ci = new ClaimsIdentity();
        var _cp = new ClaimsPrincipal();

        // The header is cleared first, so an empty token string leaves the shared client with no
        // bearer value from an earlier call.
        _http.DefaultRequestHeaders.Authorization = null;

        if (!string.IsNullOrEmpty(token.ToString()))
        {
          var _tokenSetting = _siteSetting.Value.TokenSetting;

          if (_tokenSetting is not null)
          {
            // Double quotes are stripped from the raw stored string here and in the header.
            // Without a TokenSetting, _cp stays a principal with no identity, so the user counts
            // as unauthenticated even though the server accepted the token.
            _cp = await ValidateToken(token.Replace("\"", ""), _tokenSetting);
          }

          _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Replace("\"", ""));
        }

        AuthenticationState _state = new AuthenticationState(_cp);
        // Subscribed components are told of the new principal, not only the caller of this method.
        NotifyAuthenticationStateChanged(Task.FromResult(_state));

        return _state;
      }
      else
      {
        var _cp = new ClaimsPrincipal();
        AuthenticationState _state = new AuthenticationState(_cp);
        return _state;
      }
    }

    /// <summary>
    /// Exceptions thrown by ValidateToken on a bad token are not caught here, so they propagate out
    /// of GetAuthenticationStateAsync.
    /// </summary>
    private async Task<ClaimsPrincipal> ValidateToken(string token, DRARIRA.AssetDesk.API.Core.Authentication.TokenSetting tokenSetting)
    {
      var _secretKey = Encoding.UTF8.GetBytes(tokenSetting.SecretKey ?? String.Empty); // Longer that 16 character
      var _encryptionKey = Encoding.UTF8.GetBytes(tokenSetting.EncryptKey ?? String.Empty); //Must be 16 character

      // The secret key checks the signature and the encrypt key decrypts the token. Issuer,
      // audience and lifetime are all enforced, and zero clock skew rejects a token the instant it
      // expires. The name claim is read from the nameidentifier claim type.
      var _validationParamater = new TokenValidationParameters
      {
        ClockSkew = TimeSpan.Zero,
        RequireSignedTokens = true,
        ValidateIssuerSigningKey = true,
        IssuerSigningKey = new SymmetricSecurityKey(_secretKey),
        RequireExpirationTime = true,
        ValidateLifetime = true,
        ValidateAudience = true,
        ValidAudience = tokenSetting.Audience,
        ValidateIssuer = true,
        ValidIssuer = tokenSetting.Issuer,
        TokenDecryptionKey = new SymmetricSecurityKey(_encryptionKey),
        NameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier"
      };

      var _jwtHandler = new JwtSecurityTokenHandler();

      var _claimsPrincipal = _jwtHandler.ValidateToken(token, _validationParamater, out var _validatedToken);
      JwtSecurityToken? _jwt = _validatedToken as JwtSecurityToken;

      var _userModel = await Task.Run(() =>
      {
        return _claimsPrincipal;
      });

      return _userModel;
    }


  }
}
