/*
 * Exposes RightsToUserRole records at api/RightsToUserRole with the same list, by-id, store and
 * delete actions as the sibling controllers, plus lookups of rights by user role. Store takes a
 * RightsToUserRoleUpdateModel instead of an IO model. Single-role and multi-role lookups both end
 * in GetUserRoleRightsByRoleIdsAsync, so one role is handled as a one-element list. The multi-role
 * lookup and the special-right check use PUT and read their role ids from the JSON body.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RightsToUserRoleController : ControllerBase
    {

        private readonly IRightsToUserRoleService _rightstouserroleService;

        public RightsToUserRoleController(IRightsToUserRoleService rightstouserroleService)
        {

            _rightstouserroleService = rightstouserroleService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse record = await _rightstouserroleService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(record);
        }

        [HttpGet("{id}")]

        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {

            JsonResponse record = await _rightstouserroleService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(record);
        }

        [HttpPut]

        public async Task<IActionResult> Put([FromBody] RightsToUserRoleUpdateModel model, CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightstouserroleService.StoreAsync(model, cancellationToken);
            return Ok(record);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightstouserroleService.DeleteAsync(id, cancellationToken);
            return Ok(record);
        }

        /// <summary>
        /// Takes no role id, so the service method GetUserRoleRights decides which roles are
        /// covered.
        /// </summary>
        [HttpGet("GetUserRoleRights")]
        public async Task<IActionResult> GetUserRoleRights(CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightstouserroleService.GetUserRoleRights(cancellationToken);
            return Ok(record);
        }

        [HttpGet("GetUserRoleRightsByRoleId/{id}")]
        public async Task<IActionResult> GetUserRoleRights([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Wraps the parsed id in a one-element list, so "3" becomes [3] and goes down the
            // multi-role service path, while a non-numeric id throws from long.Parse.
            JsonResponse record = await _rightstouserroleService.GetUserRoleRightsByRoleIdsAsync(new List<long> { long.Parse(id) }, cancellationToken);
            return Ok(record);
        }

        /// <summary>
        /// The body is a JSON array of role ids such as [1, 4]. It reaches the same service method
        /// as the single-id route with no deduplication or empty check.
        /// </summary>
        [HttpPut("GetUserRoleRightsByRoleIds")]
        public async Task<IActionResult> UpdateEnBlocTree([FromBody] List<long> lstUserRoleID, CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightstouserroleService.GetUserRoleRightsByRoleIdsAsync(lstUserRoleID, cancellationToken);
            return Ok(record);
        }

        /// <summary>
        /// Takes the same body shape as the previous action, but sends the ids to
        /// GetSpecialRightByRoleIdsAsync.
        /// </summary>
        [HttpPut("CheckSpecialRightByRoleIds")]
        public async Task<IActionResult> CheckSpecialRightByRoleIds([FromBody] List<long> lstUserRoleID, CancellationToken cancellationToken)
        {
            JsonResponse record = await _rightstouserroleService.GetSpecialRightByRoleIdsAsync(lstUserRoleID, cancellationToken);
            return Ok(record);
        }

    }
}
