/*
 * Routes requests for SWNetworkingResult data at api/SWNetworkingResult to
 * ISWNetworkingResultService; the [controller] token comes from the class name. Every action
 * requires an authenticated caller through the class-level [Authorize] and answers 200 with the
 * service's JsonResponse, so any failure the service reports travels in the body, not the status
 * code.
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
public class SWNetworkingResultController :ControllerBase
{
    private readonly ISWNetworkingResultService _swnetworkingresultService;
    public SWNetworkingResultController(ISWNetworkingResultService swnetworkingresultService)
    {
        _swnetworkingresultService = swnetworkingresultService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        // MVC binds this parameter to the request-aborted token, so a dropped connection can
        // cancel the query if the service observes it.
        JsonResponse response = await _swnetworkingresultService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        JsonResponse response = await _swnetworkingresultService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWNetworkingResultIOModel model, CancellationToken cancellationToken)
    {
        // Under [ApiController], [FromBody] rejects an empty or invalid body with 400 before
        // StoreAsync is reached.
        JsonResponse response= await _swnetworkingresultService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swnetworkingresultService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
}
