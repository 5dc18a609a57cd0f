/*
 * Handles application metering process records at api/ApplicationMeteringProcess with list,
 * get-by-id, PUT store and delete actions. The controller holds only the injected service. Each
 * action forwards its arguments plus the cancellation token that ASP.NET Core binds from the
 * request's abort signal, then returns the awaited JsonResponse as a 200 body.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ApplicationMeteringProcessController : ControllerBase
{
private readonly IApplicationMeteringProcessService _applicationmeteringprocessService;
public ApplicationMeteringProcessController(IApplicationMeteringProcessService applicationmeteringprocessService)
{
_applicationmeteringprocessService = applicationmeteringprocessService;
}

[HttpGet]
public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
{
JsonResponse data = await _applicationmeteringprocessService.GetAsync(cancellationToken, pageIndex, pageSize);
return Ok(data);
}

[HttpGet("{id}")]
public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
{
// The id arrives as a string and goes through Int64.Parse. "17" becomes 17, "abc" throws
// FormatException and a number past long's range throws OverflowException, all before the service
// runs.
JsonResponse data = await _applicationmeteringprocessService.GetByIdAsync(Int64.Parse(id), cancellationToken);
return Ok(data);
}

[HttpPut]
public async Task<IActionResult> Put([FromBody] ApplicationMeteringProcessIOModel model, CancellationToken cancellationToken)
{
JsonResponse data = await _applicationmeteringprocessService.StoreAsync(model, cancellationToken);
return Ok(data);
}

[HttpDelete("{id}")]
public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
{
JsonResponse data = await _applicationmeteringprocessService.DeleteAsync(id, cancellationToken);
return Ok(data);
}
}
