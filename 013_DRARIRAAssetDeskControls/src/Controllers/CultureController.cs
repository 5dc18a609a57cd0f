namespace DRARIRA.AssetDesk.Controls.Controllers
{
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// Pages Controller -> System have to choose/change the language
    /// </summary>
    [Route("[controller]/[action]")]
    public class CultureController : Controller
    {
        /// <summary>
        /// Sets the culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="redirectUri">The redirect URI.</param>
        /// <returns>Redirects to redirect uri</returns>
        [HttpGet]
        public IActionResult SetCulture(string culture, string redirectUri)
        {
            // When no culture is given, the existing culture cookie is kept and only the redirect
            // happens.
            if (culture != null)
            {
                HttpContext.Response.Cookies.Append(CookieRequestCultureProvider.DefaultCookieName, CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)));
            }

            // LocalRedirect only allows local URLs and throws for an absolute external address.
            return LocalRedirect(redirectUri);
        }
    }
}
