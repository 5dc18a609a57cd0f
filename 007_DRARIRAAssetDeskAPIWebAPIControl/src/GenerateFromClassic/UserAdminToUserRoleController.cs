/*
 * Manages links between user admins and user roles at api/UserAdminToUserRole. It offers a paged
 * list, lookup by link id, lookup by user role id, store via PUT and delete. Each action passes
 * its arguments to IUserAdminToUserRoleService and returns the outcome in a 200 OK result. Text
 * ids are parsed to long in the controller, while Delete receives a long from model binding.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserAdminToUserRoleController : ControllerBase
    {
        private readonly IUserAdminToUserRoleService _useradmintouserroleService;
        public UserAdminToUserRoleController(IUserAdminToUserRoleService useradmintouserroleService)
        {
            _useradmintouserroleService = useradmintouserroleService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex defaults to 0 and pageSize to -1, and both are forwarded as received.
            return Ok(await _useradmintouserroleService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok(await _useradmintouserroleService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// The template joins the literal and the parameter with no slash, so a role id of 15 is
        /// requested as GetByUserRoleId15, and routing extracts "15" as id.
        /// </summary>
        [HttpGet("GetByUserRoleId{id}")]
        public async Task<IActionResult> GetByUserRoleId([FromRoute] string id, CancellationToken cancellationToken)
        {
            // "15" parses to 15L, while non-numeric text throws before GetByUserRoleIdAsync runs.
            return Ok(await _useradmintouserroleService.GetByUserRoleIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody] UserAdminToUserRoleIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _useradmintouserroleService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _useradmintouserroleService.DeleteAsync(id, cancellationToken));
        }
    }
}
