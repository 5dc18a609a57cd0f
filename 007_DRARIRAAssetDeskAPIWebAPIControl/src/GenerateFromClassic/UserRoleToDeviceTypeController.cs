/*
 * Serves HTTP endpoints under api/UserRoleToDeviceType for authorized callers to page through,
 * fetch, batch-store and delete role-to-device-type records, and to list them per role. Every
 * action makes one awaited service call and returns its JsonResponse via Ok, so the HTTP status is
 * 200 whenever the service returns normally.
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
    public class UserRoleToDeviceTypeController : ControllerBase
    {
        /// <summary>
        /// Set from dependency injection in the constructor; it is the only state the controller
        /// keeps.
        /// </summary>
        private readonly IUserRoleToDeviceTypeService _userroletodevicetypeService;
        public UserRoleToDeviceTypeController(IUserRoleToDeviceTypeService userroletodevicetypeService)
        {
            _userroletodevicetypeService = userroletodevicetypeService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _userroletodevicetypeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is parsed by long.Parse, so "12x" or a number beyond long's range throws.
            JsonResponse result = await _userroletodevicetypeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] List<UserRoleToDeviceTypeIOModel> model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletodevicetypeService.StoreAsync(model, cancellationToken);
            return Ok(result);

        }
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletodevicetypeService.DeleteAsync(id, cancellationToken);
            return Ok(result);

        }

        /// <summary>
        /// The role id is parsed from a string with long.Parse and throws if it is not numeric; the
        /// GetByRole prefix separates this route from {id}.
        /// </summary>
        [HttpGet("GetByRole/{id}")]
        public async Task<IActionResult> GetByRoleId([FromRoute] string id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletodevicetypeService.GetByRoleIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
    }
}
