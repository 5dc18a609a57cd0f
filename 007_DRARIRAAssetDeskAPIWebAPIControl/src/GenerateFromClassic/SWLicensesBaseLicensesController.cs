/*
 * Serves SWLicensesBaseLicenses records to authenticated callers. List, get by id, store and
 * delete each call ISWLicensesBaseLicensesService once with the request's CancellationToken and
 * return its result in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWLicensesBaseLicensesController : ControllerBase
{
    private readonly ISWLicensesBaseLicensesService _swlicensesbaselicensesService;

    public SWLicensesBaseLicensesController(ISWLicensesBaseLicensesService swlicensesbaselicensesService)
    {
        _swlicensesbaselicensesService = swlicensesbaselicensesService;
    }

    /// <summary>
    /// GET api/SWLicensesBaseLicenses with no query passes pageIndex 0 and pageSize -1.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery]int pageIndex = 0, [FromQuery]int pageSize = -1)
    {
        var jsonResponse = await _swlicensesbaselicensesService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(jsonResponse);
    }
        
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // The id stays text until long.Parse; non-numeric or overflowing values throw instead of
        // reaching GetByIdAsync.
        var jsonResponse = await _swlicensesbaselicensesService.GetByIdAsync(long.Parse(id), cancellationToken);

        return Ok(jsonResponse);
     }
        
    /// <summary>
    /// PUT is the only write path besides DELETE. The body model goes to StoreAsync as bound, after
    /// [ApiController] has already rejected invalid model state with 400.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWLicensesBaseLicensesIOModel model, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesbaselicensesService.StoreAsync(model, cancellationToken);

        return Ok(jsonResponse);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var jsonResponse = await _swlicensesbaselicensesService.DeleteAsync(id, cancellationToken);

        return Ok(jsonResponse);
    }
}
