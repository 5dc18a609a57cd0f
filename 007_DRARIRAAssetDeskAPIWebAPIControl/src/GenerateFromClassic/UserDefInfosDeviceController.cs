/*
 * Makes UserDefInfosDevice records reachable at api/UserDefInfosDevice for authenticated callers,
 * who can list them by page, read one by id or delete one by id. Every action awaits one service
 * call and returns whatever it yields as 200 OK.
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
public class UserDefInfosDeviceController(IUserDefInfosDeviceService userdefinfosdeviceService): ControllerBase
{
    private readonly IUserDefInfosDeviceService _userdefinfosdeviceService = userdefinfosdeviceService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Page 0 and size -1 are used when the query supplies no values.
        return Ok(await _userdefinfosdeviceService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // long.Parse turns the route text into the key and throws FormatException when the text is
        // not a number.
        return Ok(await _userdefinfosdeviceService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosdeviceService.DeleteAsync(id, cancellationToken));
    }
}
