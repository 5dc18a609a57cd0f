/*
 * Maps HTTP calls on api/UserAdminTreeSetting to the service, for authenticated callers only.
 * Every action passes its bound inputs and the request's cancellation token to the service
 * unchanged, and returns the awaited result as 200 OK.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class UserAdminTreeSettingController(IUserAdminTreeSettingService useradmintreesettingService): ControllerBase
{
    private readonly IUserAdminTreeSettingService _useradmintreesettingService = useradmintreesettingService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _useradmintreesettingService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // The id arrives as a string and long.Parse converts it here, so "abc" throws
        // FormatException inside the action, whereas the long parameter of Delete is checked by
        // model binding.
        return Ok(await _useradmintreesettingService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] UserAdminTreeSettingIOModel model, CancellationToken cancellationToken)
    {
        return Ok(await _useradmintreesettingService.StoreAsync(model, cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _useradmintreesettingService.DeleteAsync(id, cancellationToken));
    }
}
