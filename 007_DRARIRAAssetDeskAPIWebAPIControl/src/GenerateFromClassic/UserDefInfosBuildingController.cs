/*
 * Gives authenticated callers read and delete access to UserDefInfosBuilding records on
 * api/UserDefInfosBuilding. Each action awaits the service with the request's cancellation token
 * and returns the result as 200 OK.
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
public class UserDefInfosBuildingController(IUserDefInfosBuildingService userdefinfosbuildingService): ControllerBase
{
    private readonly IUserDefInfosBuildingService _userdefinfosbuildingService = userdefinfosbuildingService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userdefinfosbuildingService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // The string id is converted with long.Parse, which throws for text that is not a whole
        // number within the range of long.
        return Ok(await _userdefinfosbuildingService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosbuildingService.DeleteAsync(id, cancellationToken));
    }
}
