/*
 * Exposes HTTP endpoints for registration, login, logout, password change and token checking, and
 * each one forwards to the injected authentication service and wraps its result in a 200 response.
 * Request bodies pass model validation first, so invalid input returns 400 before the service is
 * called.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Authentication
{
	[Route("api/[controller]")]
	[ApiController]
	public class AuthenticationController : ControllerBase
	{
		private IAuthenticationService _authenticationService;
		public AuthenticationController(IAuthenticationService authenticationService)
		{
			_authenticationService = authenticationService;
		}

		[AllowAnonymous]
		[HttpPost("register")]
		public async Task<ActionResult> Register([FromBody] UserAdminIOModel model, CancellationToken cancellationToken)
		{
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			// The password and its confirmation must match exactly as strings. A mismatch comes
			// back as a 200 response with IsSuccess false and an error code rather than a 400, so
			// clients must read the body.
			if (model.UserPassword != model.UserPasswordForWeb)
			{
				return Ok(new JsonResponse()
				{
					IsSuccess = false,
					ErrorCode = ErrorCodes.PasswordAndConfirmPasswordMismatch
				});
			}

			return Ok(await _authenticationService.RegisterAsync(model, cancellationToken));
		}

		[AllowAnonymous]
		[HttpPost("login")]
		public async Task<ActionResult> Login([FromBody] UserLoginIOModel model, CancellationToken cancellationToken)
		{
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			return Ok(await _authenticationService.LoginAsync(model, cancellationToken));
		}

		[Authorize]
		[HttpGet("logout")]
		public async Task<ActionResult> Logout(CancellationToken cancellationToken)
		{
			return Ok(await _authenticationService.LogoutAsync(cancellationToken));
		}

		[AllowAnonymous]
		[HttpPost("change-password")]
		public async Task<ActionResult> ChangePassword([FromBody] ChangePasswordIOModel model, CancellationToken cancellationToken)
		{
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			return Ok(await _authenticationService.ChangePasswordAsync(model, cancellationToken));
		}

		[Authorize]
		[HttpGet("validate-token")]
		public async Task<ActionResult> ValidateToken(CancellationToken cancellationToken)
		{
			// The body does no work: reaching it means the [Authorize] check accepted the caller's
			// token, so a 200 signals validity and a rejected token never gets here.
			return await Task.Run(() => Ok());
		}
	}
}
