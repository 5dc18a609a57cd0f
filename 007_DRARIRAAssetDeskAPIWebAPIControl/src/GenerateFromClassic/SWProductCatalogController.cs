/*
 * Forwards authenticated requests on api/SWProductCatalog to ISWProductCatalogService and returns
 * each JsonResponse inside Ok, so callers read success or failure from the body. The controller
 * keeps only the injected service and performs no checks of its own besides parsing the id text.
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
public class SWProductCatalogController :ControllerBase
{
    private readonly ISWProductCatalogService _swproductcatalogService;
    public SWProductCatalogController(ISWProductCatalogService swproductcatalogService)
    {
        _swproductcatalogService = swproductcatalogService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        // pageSize defaults to -1 when absent. Both paging values pass through without range
        // checks, so negative or very large numbers reach the service as given.
        JsonResponse response = await _swproductcatalogService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        JsonResponse response = await _swproductcatalogService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWProductCatalogIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swproductcatalogService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       // A request without an id segment does not match this route, because {id} is required.
       JsonResponse response= await _swproductcatalogService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
}
