/*
 * Serves SWPageFileUsage data through ISWPageFileUsageService under api/SWPageFileUsage for
 * authenticated callers. Along with paged listing, fetch by id, store and delete, it looks records
 * up by asset id. Each action awaits one service call and returns the JsonResponse as 200 OK,
 * leaving errors and paging semantics to the service.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWPageFileUsageController :ControllerBase
{
    private readonly ISWPageFileUsageService _swpagefileusageService;
    public SWPageFileUsageController(ISWPageFileUsageService swpagefileusageService)
    {
        _swpagefileusageService = swpagefileusageService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        JsonResponse response = await _swpagefileusageService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // Parsing happens here rather than in model binding, so an id like 12a throws
        // FormatException inside the action.
        JsonResponse response = await _swpagefileusageService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWPageFileUsageIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swpagefileusageService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swpagefileusageService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// This route calls GetByAssetIdAsync, not the GetListByAssetIdAsync used by the admin-group
    /// and local-user controllers; long.Parse turns an assetid of 5 into 5L.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swpagefileusageService.GetByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }
}
