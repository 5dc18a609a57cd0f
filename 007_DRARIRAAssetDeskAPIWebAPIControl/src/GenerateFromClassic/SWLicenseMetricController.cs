/*
 * Serves SWLicenseMetric records to authenticated callers. List, get-by-id, store and delete
 * requests go with their CancellationToken to ISWLicenseMetricService, and each result is returned
 * in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWLicenseMetricController : ControllerBase
{
    private readonly ISWLicenseMetricService _swlicensemetricService;

    public SWLicenseMetricController(ISWLicenseMetricService swlicensemetricService)
    {
        _swlicensemetricService = swlicensemetricService;
    }

    /// <summary>
    /// Route api/SWLicenseMetric; absent query values become pageIndex 0 and pageSize -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swlicensemetricService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // "15" parses to 15; other text makes long.Parse throw before the service is reached.
        var jsonResponse = await _swlicensemetricService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// The whole SWLicenseMetricIOModel comes from the JSON body, and [ApiController] returns 400
    /// when it fails to bind or validate.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWLicenseMetricIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensemetricService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensemetricService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
