/*
 * Serves HTTP endpoints under api/UserRoleToLogGroup for authorized callers to read, store and
 * delete role-to-log-group records. Callers can also fetch these records for a list of roles and
 * update them by role. Each action forwards its input to the injected service and returns the
 * JsonResponse through Ok. The HTTP status is therefore 200 whenever the service completes, and
 * outcome information lives inside the JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserRoleToLogGroupController : ControllerBase
    {
        /// <summary>
        /// Injected once through the constructor and reused by all actions.
        /// </summary>
        private readonly IUserRoleToLogGroupService _userroletologgroupService;
        public UserRoleToLogGroupController(IUserRoleToLogGroupService userroletologgroupService)
        {
            _userroletologgroupService = userroletologgroupService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _userroletologgroupService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException or OverflowException for an id string that is not
            // a valid long.
            JsonResponse result = await _userroletologgroupService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
		public async Task<IActionResult> Put([FromBody] UserRoleToLogGroupIOModel model, CancellationToken cancellationToken)
		{
			JsonResponse result = await _userroletologgroupService.StoreAsync(model, cancellationToken);
			return Ok(result);

		}
        [HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletologgroupService.DeleteAsync(id, cancellationToken);
            return Ok(result);
 
        }

        /// <summary>
        /// Clients reach this action through the GetRoleToLogGroupsByRoleIds route; it only reads,
        /// by calling GetByRoleIdsAsync. PUT carries the role id list in the body.
        /// </summary>
        [HttpPut("GetRoleToLogGroupsByRoleIds")]
        public async Task<IActionResult> UpdateEnBlocTree([FromBody] List<int> lstUserRoleID, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletologgroupService.GetByRoleIdsAsync(lstUserRoleID, cancellationToken);
            return Ok(result);

        }

        /// <summary>
        /// Sends the update model for a role to the service in one call, with no checks on its
        /// content here.
        /// </summary>
        [HttpPut("UpdateUserRoleToLogGroupByRoleID")]
        public async Task<IActionResult> UpdateUserRoleToLogGroupByRoleID([FromBody] UserRoleToLogGroupUpdateModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletologgroupService.UpdateUserRoleToLogGroupByRoleIDAsync(model, cancellationToken);
            return Ok(result);
        }
    }
}
