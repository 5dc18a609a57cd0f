using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The user roles under api/UserRole; every action needs an authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserRoleController : ControllerBase
    {
        private readonly IUserRoleService _userroleService;

        public UserRoleController(IUserRoleService userroleService)
        {
            _userroleService = userroleService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok(await _userroleService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok(await _userroleService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] UserRoleIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _userroleService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _userroleService.DeleteAsync(id, cancellationToken));
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            return Ok(await _userroleService.GetFullInfoListAsync(cancellationToken));
        }
    }
}
