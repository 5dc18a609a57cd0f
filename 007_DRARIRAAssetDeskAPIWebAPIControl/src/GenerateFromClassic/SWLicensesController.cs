/*
 * Serves SWLicenses records to authenticated callers by forwarding each request's input and
 * CancellationToken to ISWLicensesService and returning whatever it produces in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWLicensesController : ControllerBase
{
    private readonly ISWLicensesService _swlicensesService;

    public SWLicensesController(ISWLicensesService swlicensesService)
    {
        _swlicensesService = swlicensesService;
    }

    /// <summary>
    /// Query values are not checked here; missing ones become pageIndex 0 and pageSize -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swlicensesService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // long.Parse turns "100" into 100; text outside the long range throws OverflowException.
        var jsonResponse = await _swlicensesService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// The SWLicensesIOModel body is bound and validated by [ApiController] before StoreAsync sees
    /// it.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWLicensesIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    /// <summary>
    /// id is bound as long by the framework, so invalid text gets a 400 and never reaches
    /// DeleteAsync.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
