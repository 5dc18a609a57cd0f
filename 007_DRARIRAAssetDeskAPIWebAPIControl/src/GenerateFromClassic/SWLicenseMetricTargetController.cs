/*
 * Serves SWLicenseMetricTarget records to authenticated callers. Each action hands its input and
 * the request's CancellationToken to ISWLicenseMetricTargetService and returns the result in a 200
 * OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWLicenseMetricTargetController : ControllerBase
{
    /// <summary>
    /// Supplied by dependency injection, this is the only state the controller keeps.
    /// </summary>
    private readonly ISWLicenseMetricTargetService _swlicensemetrictargetService;

    public SWLicenseMetricTargetController(ISWLicenseMetricTargetService swlicensemetrictargetService)
    {
        _swlicensemetrictargetService = swlicensemetrictargetService;
    }

    /// <summary>
    /// pageIndex 0 and pageSize -1 reach the service when the query omits them.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swlicensemetrictargetService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // long.Parse accepts only integer text within the long range, so "3" becomes 3 and "3.5"
        // throws.
        var jsonResponse = await _swlicensemetrictargetService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWLicenseMetricTargetIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensemetrictargetService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    /// <summary>
    /// Delete binds id as long, so a bad value is rejected with 400 before the service runs.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensemetrictargetService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
