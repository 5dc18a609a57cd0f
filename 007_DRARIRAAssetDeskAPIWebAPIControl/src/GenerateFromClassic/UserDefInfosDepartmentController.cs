/*
 * Routes authenticated requests on api/UserDefInfosDepartment to IUserDefInfosDepartmentService
 * for paged reads, single reads and deletes by id, and answers each with the awaited result in a
 * 200 OK.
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
public class UserDefInfosDepartmentController(IUserDefInfosDepartmentService userdefinfosdepartmentService): ControllerBase
{
    private readonly IUserDefInfosDepartmentService _userdefinfosdepartmentService = userdefinfosdepartmentService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // The framework binds this token to the request, so it is cancelled if the client aborts,
        // and GetAsync receives it.
        return Ok(await _userdefinfosdepartmentService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // Parsing happens inside the action, so an id such as 99999999999999999999 exceeds long
        // and throws OverflowException instead of being rejected during binding.
        return Ok(await _userdefinfosdepartmentService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosdepartmentService.DeleteAsync(id, cancellationToken));
    }
}
