/*
 * Forwards authenticated GET and DELETE requests on api/UserDefInfosChattel to its service: a
 * paged list, one record by id, and removal by id. Results come back wrapped in 200 OK, and the
 * request's cancellation token reaches every service call.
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
public class UserDefInfosChattelController(IUserDefInfosChattelService userdefinfoschattelService): ControllerBase
{
    private readonly IUserDefInfosChattelService _userdefinfoschattelService = userdefinfoschattelService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userdefinfoschattelService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // Unlike Delete, whose long id is bound by the framework, this route takes text and parses
        // it here, so "7" becomes 7 while "seven" throws FormatException.
        return Ok(await _userdefinfoschattelService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfoschattelService.DeleteAsync(id, cancellationToken));
    }
}
