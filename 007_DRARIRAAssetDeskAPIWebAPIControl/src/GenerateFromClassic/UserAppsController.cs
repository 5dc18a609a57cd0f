/*
 * Routes authenticated requests on api/UserApps to IUserAppsService for paged listing, lookup and
 * deletion by id, and storing a body model via PUT; each result is returned in a 200 OK.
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
public class UserAppsController(IUserAppsService userappsService): ControllerBase
{
    private readonly IUserAppsService _userappsService = userappsService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userappsService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // long.Parse runs on the raw route text, so a value such as 12x raises FormatException
        // here instead of producing the model-binding 400 that Delete gives.
        return Ok(await _userappsService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] UserAppsIOModel model, CancellationToken cancellationToken)
    {
        return Ok(await _userappsService.StoreAsync(model, cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userappsService.DeleteAsync(id, cancellationToken));
    }
}
