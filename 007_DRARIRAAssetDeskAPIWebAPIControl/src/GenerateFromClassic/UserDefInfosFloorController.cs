/*
 * Lets authenticated callers page through, fetch or delete UserDefInfosFloor records at
 * api/UserDefInfosFloor. Each action makes one awaited service call, passing the request's
 * cancellation token, and returns its result as 200 OK.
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
public class UserDefInfosFloorController(IUserDefInfosFloorService userdefinfosfloorService): ControllerBase
{
    private readonly IUserDefInfosFloorService _userdefinfosfloorService = userdefinfosfloorService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userdefinfosfloorService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // Here the id is parsed by hand with long.Parse, so bad text throws in the action, while
        // the long parameter of Delete lets model binding answer 400 instead.
        return Ok(await _userdefinfosfloorService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosfloorService.DeleteAsync(id, cancellationToken));
    }
}
