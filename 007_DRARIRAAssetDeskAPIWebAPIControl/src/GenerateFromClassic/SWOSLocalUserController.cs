/*
 * Exposes SWOSLocalUser records through authenticated endpoints under api/SWOSLocalUser. Each
 * endpoint delegates to ISWOSLocalUserService and returns its JsonResponse in a 200 OK. The only
 * state is the injected service, so the actions share nothing else and may be called in any order.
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
public class SWOSLocalUserController :ControllerBase
{
    private readonly ISWOSLocalUserService _swoslocaluserService;
    public SWOSLocalUserController(ISWOSLocalUserService swoslocaluserService)
    {
        _swoslocaluserService = swoslocaluserService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        // Without query parameters, the call becomes GetAsync(token, 0, -1); any paging rules
        // beyond that live in the service.
        JsonResponse response = await _swoslocaluserService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        JsonResponse response = await _swoslocaluserService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWOSLocalUserIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swoslocaluserService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       // Because id binds as long, a value such as x1 never reaches DeleteAsync; [ApiController]
       // returns 400 first.
       JsonResponse response= await _swoslocaluserService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// The assetid segment must parse as a long, or long.Parse throws before GetListByAssetIdAsync
    /// is called.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swoslocaluserService.GetListByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }
}
