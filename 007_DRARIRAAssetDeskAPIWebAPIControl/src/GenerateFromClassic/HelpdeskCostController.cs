/*
 * Forwards helpdesk cost list, read, store and delete requests to the injected service and returns
 * the awaited results as 200 OK, with no logic of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// Routed as api/HelpdeskCost; authentication is required for all actions.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HelpdeskCostController : ControllerBase
{
    private readonly IHelpdeskCostService _helpdeskcostService;
    public HelpdeskCostController(IHelpdeskCostService helpdeskcostService)
    {
        _helpdeskcostService = helpdeskcostService;
    }
    // GET: api/HelpdeskCost/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // The cancellation token comes first because C# requires optional parameters last, which
        // lets the paging values keep their defaults.
        return Ok(await _helpdeskcostService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HelpdeskCost/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // Unlike Delete, the id arrives as a string, so long.Parse throws on bad input instead of
        // producing a 400.
        return Ok(await _helpdeskcostService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HelpdeskCost
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HelpdeskCostIOModel model, CancellationToken cancellationToken)
    {
        var response = await _helpdeskcostService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HelpdeskCost/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _helpdeskcostService.DeleteAsync(id, cancellationToken));
    }


}
