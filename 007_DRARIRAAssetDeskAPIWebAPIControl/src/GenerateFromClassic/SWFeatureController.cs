/*
 * Serves SW feature records over HTTP. Each action passes route, query or body input plus the
 * request's CancellationToken to the injected ISWFeatureService and returns the service result in
 * a 200 OK. The service is the only state the controller keeps.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWFeatureController : ControllerBase
{
    private readonly ISWFeatureService _swfeatureService;

    public SWFeatureController(ISWFeatureService swfeatureService)
    {
        _swfeatureService = swfeatureService;
    }

    /// <summary>
    /// When the query omits them, pageIndex reaches the service as 0 and pageSize as -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swfeatureService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // long.Parse turns "42" into 42; non-numeric or out-of-range text throws instead of
        // returning a result.
        var jsonResponse = await _swfeatureService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWFeatureIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swfeatureService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    /// <summary>
    /// Unlike the GET by id, id binds as long here, so non-numeric text fails model binding and
    /// [ApiController] answers 400 before the action runs.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swfeatureService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swfeatureService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);

        return Ok(jsonResponse);
    }
}
