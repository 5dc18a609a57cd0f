/*
 * Maps HTTP calls for handover-checklist-to-device-type records onto the injected service, one
 * awaited call per action, and returns each result as 200 OK. Paging values and ids reach the
 * service unchanged, except that the read action parses its id from text.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// The class-level Authorize means none of the actions below can be reached anonymously.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HandoverCheckListToDeviceTypeController : ControllerBase
{
    private readonly IHandoverCheckListToDeviceTypeService _handoverchecklisttodevicetypeService;
    /// <summary>
    /// The service is injected per controller instance and kept in a readonly field.
    /// </summary>
    public HandoverCheckListToDeviceTypeController(IHandoverCheckListToDeviceTypeService handoverchecklisttodevicetypeService)
    {
        _handoverchecklisttodevicetypeService = handoverchecklisttodevicetypeService;
    }
    // GET: api/HandoverCheckListToDeviceType/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _handoverchecklisttodevicetypeService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HandoverCheckListToDeviceType/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // For GET api/HandoverCheckListToDeviceType/15, the text "15" becomes 15L; non-numeric
        // text throws.
        return Ok(await _handoverchecklisttodevicetypeService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HandoverCheckListToDeviceType
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HandoverCheckListToDeviceTypeIOModel model, CancellationToken cancellationToken)
    {
        var response = await _handoverchecklisttodevicetypeService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HandoverCheckListToDeviceType/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // ASP.NET Core binds the long route parameter, so an invalid id yields 400 rather than an
        // exception.
        return Ok(await _handoverchecklisttodevicetypeService.DeleteAsync(id, cancellationToken));
    }


}
