/*
 * Exposes UserDefInfosContract records at api/UserDefInfosContract to authenticated callers for
 * listing by page, fetching one by id and deleting by id. Each action is a single awaited service
 * call whose result is sent as 200 OK.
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
public class UserDefInfosContractController(IUserDefInfosContractService userdefinfoscontractService): ControllerBase
{
    private readonly IUserDefInfosContractService _userdefinfoscontractService = userdefinfoscontractService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // pageIndex and pageSize come from the query string, default to 0 and -1, and are passed
        // to GetAsync unchanged.
        return Ok(await _userdefinfoscontractService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfoscontractService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // Model binding rejects a non-numeric id before this runs, since the parameter is typed
        // long.
        return Ok(await _userdefinfoscontractService.DeleteAsync(id, cancellationToken));
    }
}
