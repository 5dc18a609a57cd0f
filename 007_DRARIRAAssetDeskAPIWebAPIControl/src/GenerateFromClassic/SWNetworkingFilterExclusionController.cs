/*
 * Serves SWNetworkingFilterExclusion records over HTTP by handing each request to the injected
 * ISWNetworkingFilterExclusionService and returning its JsonResponse inside a 200 OK. The service
 * reference is the only state and is set once in the constructor. The actions are independent of
 * one another, and exceptions thrown by the service are not caught here.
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
public class SWNetworkingFilterExclusionController :ControllerBase
{
    private readonly ISWNetworkingFilterExclusionService _swnetworkingfilterexclusionService;
    public SWNetworkingFilterExclusionController(ISWNetworkingFilterExclusionService swnetworkingfilterexclusionService)
    {
        _swnetworkingfilterexclusionService = swnetworkingfilterexclusionService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        // When the query string omits them, pageIndex is 0 and pageSize is -1; what those values
        // mean is left to GetAsync.
        JsonResponse response = await _swnetworkingfilterexclusionService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // long.Parse turns the string id into a long, so a value like abc throws FormatException
        // rather than yielding a 400.
        JsonResponse response = await _swnetworkingfilterexclusionService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWNetworkingFilterExclusionIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swnetworkingfilterexclusionService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       // Here id binds straight to long, so a non-numeric value fails binding and [ApiController]
       // returns 400 before the service runs.
       JsonResponse response= await _swnetworkingfilterexclusionService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
}
