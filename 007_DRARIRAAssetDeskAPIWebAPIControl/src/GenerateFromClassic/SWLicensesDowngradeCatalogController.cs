/*
 * Serves SWLicensesDowngradeCatalog records to authenticated callers through list, get by id,
 * store and delete actions. Each action makes a single call on ISWLicensesDowngradeCatalogService
 * with the request's CancellationToken and returns the result in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWLicensesDowngradeCatalogController : ControllerBase
{
    private readonly ISWLicensesDowngradeCatalogService _swlicensesdowngradecatalogService;

    public SWLicensesDowngradeCatalogController(ISWLicensesDowngradeCatalogService swlicensesdowngradecatalogService)
    {
        _swlicensesdowngradecatalogService = swlicensesdowngradecatalogService;
    }

    /// <summary>
    /// pageIndex defaults to 0 and pageSize to -1 when absent.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swlicensesdowngradecatalogService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // "8" parses to 8; any text long.Parse rejects throws before the service call.
        var jsonResponse = await _swlicensesdowngradecatalogService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// Binding and validation of the body happen before this action runs; an invalid model yields
    /// 400 from [ApiController].
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWLicensesDowngradeCatalogIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesdowngradecatalogService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    /// <summary>
    /// id is typed long, so model binding converts the route value rather than long.Parse.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesdowngradecatalogService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
