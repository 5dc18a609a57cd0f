/*
 * Serves SWHotfixCatalog records to authenticated callers through four actions: list, get by id,
 * store and delete. Each passes its input and the request's CancellationToken to
 * ISWHotfixCatalogService and returns the result in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWHotfixCatalogController : ControllerBase
{
    private readonly ISWHotfixCatalogService _swhotfixcatalogService;

    public SWHotfixCatalogController(ISWHotfixCatalogService swhotfixcatalogService)
    {
        _swhotfixcatalogService = swhotfixcatalogService;
    }

    /// <summary>
    /// pageIndex and pageSize fall back to 0 and -1 when absent and are not checked here.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swhotfixcatalogService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // A non-numeric or out-of-range id makes long.Parse throw, so no service call happens.
        var jsonResponse = await _swhotfixcatalogService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// Store and delete results are wrapped in Ok as they come back, so the status code alone does
    /// not tell the caller what the service did.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWHotfixCatalogIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhotfixcatalogService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swhotfixcatalogService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
