/*
 * Handles authenticated GET and DELETE calls on api/UserDefInfosEmployee by delegating to
 * IUserDefInfosEmployeeService, passing the request's cancellation token along and returning each
 * result in a 200 OK. A caller can read a page, read one record or delete one by id.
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
public class UserDefInfosEmployeeController(IUserDefInfosEmployeeService userdefinfosemployeeService): ControllerBase
{
    private readonly IUserDefInfosEmployeeService _userdefinfosemployeeService = userdefinfosemployeeService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userdefinfosemployeeService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // The route id is text converted by long.Parse, so "42" reaches GetByIdAsync as 42 and
        // anything non-numeric throws before the service is called.
        return Ok(await _userdefinfosemployeeService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userdefinfosemployeeService.DeleteAsync(id, cancellationToken));
    }
}
