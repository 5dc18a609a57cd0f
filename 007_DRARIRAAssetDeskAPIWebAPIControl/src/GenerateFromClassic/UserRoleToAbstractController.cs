/*
 * Serves HTTP endpoints under api/UserRoleToAbstract for authorized callers. Callers can read,
 * store and delete user-role-to-abstract records, read a role's rights on user-defined fields and
 * contracts, and set or read abstract rights. Each action converts its route, query or body input
 * to the service's argument types, awaits one call on the injected service and wraps the returned
 * JsonResponse in Ok. The HTTP status is therefore 200 whenever the service returns without
 * throwing, and any outcome detail travels inside the JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserRoleToAbstractController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor through dependency injection and used by every action; the
        /// controller holds no other state.
        /// </summary>
        private readonly IUserRoleToAbstractService _userroletoabstractService;
        public UserRoleToAbstractController(IUserRoleToAbstractService userroletoabstractService)
        {
            _userroletoabstractService = userroletoabstractService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _userroletoabstractService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is bound as a string and parsed here, so "abc" throws FormatException and a
            // value beyond long's range throws OverflowException, rather than failing model
            // binding.
            JsonResponse result = await _userroletoabstractService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] UserRoleToAbstractIOModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletoabstractService.StoreAsync(model, cancellationToken);
            return Ok(result);

        }
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletoabstractService.DeleteAsync(id, cancellationToken);
            return Ok(result);

        }
        [HttpGet("GetUserDefFieldRightByRole/{roleId}")]
        public async Task<IActionResult> GetRightsToUserDefFields([FromRoute] string roleId, CancellationToken cancellationToken)
        {
            // roleId is parsed as int, not long: "3000000000" exceeds int.MaxValue and throws
            // OverflowException.
            JsonResponse result = await _userroletoabstractService.GetUserDefFieldRightByRoleIDAsync(int.Parse(roleId), cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetContractRightByRole/{roleId}")]
        public async Task<IActionResult> GetContractRightByRole([FromRoute] string roleId, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletoabstractService.GetContractRightByRoleIDAsync(int.Parse(roleId), cancellationToken);
            return Ok(result);
        }

        [HttpPut("SetAbstrRightToUserRole")]
        public async Task<IActionResult> SetRightsToUserDefFieldsByRoleId([FromBody] UserRoleToAbstractTransferModel userroleToAbstractInf, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletoabstractService.SetAbstrRightToUserRoleAsync(userroleToAbstractInf, cancellationToken);
            return Ok(result);

        }

        /// <summary>
        /// Clients call the SetAbstrRightToUserRole route; the whole transfer model is passed to
        /// the service in a single call.
        /// </summary>
        [HttpGet("GetAbstrRightToUserRole/{abstractRefType}/{abstractRefID?}")]
        public async Task<IActionResult> GetAbstrRightToUserRole([FromRoute] string abstractRefType, [FromRoute] string abstractRefID, CancellationToken cancellationToken)
        {
            // abstractRefID is optional, and when omitted it binds to null and becomes 0. For
            // example, GET .../GetAbstrRightToUserRole/2 calls the service with
            // (TypeOfUserRoleToAbstract)2 and 0. The cast does not check that the number is a
            // defined enum member.
            JsonResponse result = await _userroletoabstractService.GetAbstrRightToUserRoleAsync((TypeOfUserRoleToAbstract)int.Parse(abstractRefType), int.Parse(abstractRefID ?? "0"), cancellationToken);

            return Ok(result);

        }
    }
}
