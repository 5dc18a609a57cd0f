/*
 * Exposes local device info records at api/LocalDevInfo, adding a lookup by asset id to the usual
 * list, get, store and delete actions. Each action is one await on ILocalDevInfoService, whose
 * JsonResponse goes back with status 200. The service is the only shared state.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class LocalDevInfoController : ControllerBase
{
    private readonly ILocalDevInfoService _localdevinfoService;

    public LocalDevInfoController(ILocalDevInfoService localdevinfoService)
    {
        _localdevinfoService = localdevinfoService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _localdevinfoService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    /// <summary>
    /// Both this action and GetByAssetId take text and parse it with Int64.Parse, so an id like
    /// "0x1F" or "1.5" throws instead of binding.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localdevinfoService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }


    /// <summary>
    /// Routing prefers the literal GetByAssetId segment to {id}, so api/LocalDevInfo/GetByAssetId/3
    /// calls GetByAssetIdAsync with 3.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localdevinfoService.GetByAssetIdAsync(Int64.Parse(assetid), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] LocalDevInfoIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localdevinfoService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localdevinfoService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
