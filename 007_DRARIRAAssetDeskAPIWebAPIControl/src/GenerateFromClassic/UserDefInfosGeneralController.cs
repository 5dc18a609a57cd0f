/*
 * Connects api/UserDefInfosGeneral to IUserDefInfosGeneralService for authenticated callers: GET
 * lists a page or returns one record by id, and DELETE removes one by id. Results are awaited and
 * sent back as 200 OK.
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
public class UserDefInfosGeneralController(IUserDefInfosGeneralService userdefinfosgeneralService): ControllerBase
{
    private readonly IUserDefInfosGeneralService _userdefinfosgeneralService = userdefinfosgeneralService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Without query values, page 0 and size -1 are forwarded to GetAsync.
        return Ok(await _userdefinfosgeneralService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // A route value outside the range of long makes long.Parse throw OverflowException, and
        // non-numeric text throws FormatException.
        return Ok(await _userdefinfosgeneralService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosgeneralService.DeleteAsync(id, cancellationToken));
    }
}
