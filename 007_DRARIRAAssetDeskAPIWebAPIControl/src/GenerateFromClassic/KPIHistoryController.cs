/*
 * Serves KPI history records at api/KPIHistory. Each action passes its route, query or body input
 * to the injected IKPIHistoryService and returns the JsonResponse it gets back with status 200.
 * The service field is the only shared state, and the actions need no call order.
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
public class KPIHistoryController : ControllerBase
{
    private readonly IKPIHistoryService _kpihistoryService;

    public KPIHistoryController(IKPIHistoryService kpihistoryService)
    {
        _kpihistoryService = kpihistoryService;
    }

    /// <summary>
    /// Both paging values reach GetAsync unchecked, so a bare GET sends pageIndex 0 and pageSize
    /// -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _kpihistoryService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // Int64.Parse throws on text that is not a long, so such ids stop here and never reach
        // GetByIdAsync.
        JsonResponse response = await _kpihistoryService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] KPIHistoryIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _kpihistoryService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _kpihistoryService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }


    /// <summary>
    /// The literal GetByAssetId segment outranks {id}, so GET api/KPIHistory/GetByAssetId/7 arrives
    /// here with assetid "7", not at Get by id.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response = await _kpihistoryService.GetListByAssetIdAsync(Int64.Parse(assetid), cancellationToken);

        return Ok(response);
    }

}
