/*
 * Passes handover checklist requests straight to the injected service and returns its awaited
 * result as 200 OK. The controller adds no validation, mapping or state of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// The route is api/HandoverCheckList, and Authorize covers every action.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HandoverCheckListController : ControllerBase
{
    private readonly IHandoverCheckListService _handoverchecklistService;
    public HandoverCheckListController(IHandoverCheckListService handoverchecklistService)
    {
        _handoverchecklistService = handoverchecklistService;
    }
    // GET: api/HandoverCheckList/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Query values that are not integers fail model binding, and ApiController then returns
        // 400 before the service runs.
        return Ok(await _handoverchecklistService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HandoverCheckList/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // A numeric text id becomes a long here; a value like "1.5" throws FormatException.
        return Ok(await _handoverchecklistService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HandoverCheckList
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HandoverCheckListIOModel model, CancellationToken cancellationToken)
    {
        // StoreAsync receives the body as bound, and its result is returned unchanged.
        var response = await _handoverchecklistService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HandoverCheckList/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // If the request is aborted, cancellationToken carries the cancellation into the service
        // call.
        return Ok(await _handoverchecklistService.DeleteAsync(id, cancellationToken));
    }


}
