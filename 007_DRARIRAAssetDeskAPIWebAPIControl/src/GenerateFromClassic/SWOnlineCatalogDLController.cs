/*
 * Provides authenticated GET, PUT and DELETE endpoints at api/SWOnlineCatalogDL that forward to
 * ISWOnlineCatalogDLService. Each JsonResponse is wrapped in Ok, so the HTTP status is 200
 * whenever the service returns without throwing.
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
public class SWOnlineCatalogDLController :ControllerBase
{
    private readonly ISWOnlineCatalogDLService _swonlinecatalogdlService;
    public SWOnlineCatalogDLController(ISWOnlineCatalogDLService swonlinecatalogdlService)
    {
        _swonlinecatalogdlService = swonlinecatalogdlService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        JsonResponse response = await _swonlinecatalogdlService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // Only this by-id GET converts its key from a string; long.Parse uses the current culture
        // and rejects non-digit text with FormatException.
        JsonResponse response = await _swonlinecatalogdlService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWOnlineCatalogDLIOModel model, CancellationToken cancellationToken)
    {
        // This action returns the response from StoreAsync unchanged, whatever the store did with
        // the model. Validation errors on the body are answered with 400 by [ApiController] before
        // this line runs.
        JsonResponse response= await _swonlinecatalogdlService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swonlinecatalogdlService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
}
