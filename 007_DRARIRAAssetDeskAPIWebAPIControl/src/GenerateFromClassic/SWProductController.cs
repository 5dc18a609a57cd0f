/*
 * Exposes SWProduct records under api/SWProduct for authenticated callers, delegating every action
 * to ISWProductService and returning its JsonResponse as 200 OK. Besides list, fetch by id, store
 * and delete, three asset lookups share one pattern: they parse the assetid segment with
 * long.Parse and call GetListByAssetIdAsync, GetOSByAssetIdAsync or GetSWByAssetIdAsync.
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
public class SWProductController :ControllerBase
{
    private readonly ISWProductService _swproductService;
    public SWProductController(ISWProductService swproductService)
    {
        _swproductService = swproductService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        JsonResponse response = await _swproductService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // A non-numeric id throws from long.Parse, so the caller does not get the 400 that a
        // binding failure would produce.
        JsonResponse response = await _swproductService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWProductIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swproductService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swproductService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// Each asset route has a literal first segment and two segments in all, so none of them
    /// collides with {id}.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swproductService.GetListByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// GET api/SWProduct/GetOSByAssetId/9 passes 9L to GetOSByAssetIdAsync, while a value like 9x
    /// throws FormatException.
    /// </summary>
    [HttpGet("GetOSByAssetId/{assetid}")]
    public async Task<IActionResult> GetOSByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swproductService.GetOSByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// The parsing matches the other asset routes; only the service method differs.
    /// </summary>
    [HttpGet("GetSWByAssetId/{assetid}")]
    public async Task<IActionResult> GetSWByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swproductService.GetSWByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }    
}
