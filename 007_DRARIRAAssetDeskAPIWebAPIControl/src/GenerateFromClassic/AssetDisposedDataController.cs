/*
 * Serves disposed-asset data at api/AssetDisposedData. It offers the usual list, by-id, store and
 * delete actions, plus two more: one lists the objects the service considers disposable for a log
 * group, and one takes a posted model and disposes objects. Each action hands its inputs and
 * cancellation token to the injected service and returns the JsonResponse in a 200 result.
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
public class AssetDisposedDataController : ControllerBase
{
private readonly IAssetDisposedDataService _assetdisposeddataService;
public AssetDisposedDataController(IAssetDisposedDataService assetdisposeddataService)
{
_assetdisposeddataService = assetdisposeddataService;
}

[HttpGet]
public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
{
JsonResponse data = await _assetdisposeddataService.GetAsync(cancellationToken, pageIndex, pageSize);
return Ok(data);
}

[HttpGet("{id}")]
public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
{
JsonResponse data = await _assetdisposeddataService.GetByIdAsync(Int64.Parse(id), cancellationToken);
return Ok(data);
}

[HttpPut]
public async Task<IActionResult> Put([FromBody] AssetDisposedDataIOModel model, CancellationToken cancellationToken)
{
JsonResponse data = await _assetdisposeddataService.StoreAsync(model, cancellationToken);
return Ok(data);
}

[HttpDelete("{id}")]
public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
{
JsonResponse data = await _assetdisposeddataService.DeleteAsync(id, cancellationToken);
return Ok(data);
}
/// <summary>
/// The two-segment template, such as api/AssetDisposedData/12/GetDisposableObjs, cannot collide
/// with the single-segment "{id}" route. logGroupId binds as long, so a non-numeric value gets an
/// automatic 400.
/// </summary>
[HttpGet("{logGroupId}/GetDisposableObjs")]
public async Task<IActionResult> GetDisposableObjs([FromRoute] long logGroupId,CancellationToken cancellationToken)
{
JsonResponse data = await _assetdisposeddataService.GetDisposableObjectsAsync(logGroupId,cancellationToken);
return Ok(data);
}
/// <summary>
/// This is the only POST in the controller. The body binds to DisposeObjectPostModel and is passed
/// unchanged to DisposeObjectsAsync, which decides what gets disposed.
/// </summary>
[HttpPost("DisposeObjects")]
public async Task<IActionResult> DisposeObjects([FromBody] DisposeObjectPostModel model,CancellationToken cancellationToken)
{
JsonResponse data = await _assetdisposeddataService.DisposeObjectsAsync(model,cancellationToken);
return Ok(data);
}
}
