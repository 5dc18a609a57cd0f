/*
 * Serves base board records through the injected service: paged list, read, store and delete, plus
 * a lookup by asset id. Each action awaits one service call and returns its result as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HWBaseBoardController : ControllerBase
{
    /// <summary>
    /// Set once by the constructor and read by every action.
    /// </summary>
    private readonly IHWBaseBoardService _hwbaseboardService;
    public HWBaseBoardController(IHWBaseBoardService hwbaseboardService)
    {
        _hwbaseboardService = hwbaseboardService;
    }
    // GET: api/HWBaseBoard/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _hwbaseboardService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HWBaseBoard/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // As in GetByAssetId, the text id becomes a long via long.Parse, so a malformed value
        // throws rather than reaching the service.
        return Ok(await _hwbaseboardService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HWBaseBoard
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HWBaseBoardIOModel model, CancellationToken cancellationToken)
    {
        var response = await _hwbaseboardService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HWBaseBoard/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _hwbaseboardService.DeleteAsync(id, cancellationToken));
    }

    // GET: api/HWBaseBoard/GetByAssetId/x
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
    {
        // Two segments after the controller route keep this apart from Get by id; e.g. GET
        // api/HWBaseBoard/GetByAssetId/42 passes 42. Unlike the battery and card controllers, it
        // calls GetByAssetIdAsync, not a list method.
        return Ok(await _hwbaseboardService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
}
