/*
 * Exposes form-file-to-device-type records over HTTP by handing each request straight to the
 * injected service and returning the awaited result as 200 OK. Paging values, ids and request
 * bodies pass through unchanged, except that the read action parses its id from text. The
 * controller keeps no state beyond the service reference.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// The route resolves to api/FormFileToDeviceType, and Authorize applies to every action, so
/// unauthenticated callers are rejected before any action runs.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class FormFileToDeviceTypeController : ControllerBase
{
    private readonly IFormFileToDeviceTypeService _formfiletodevicetypeService;
    public FormFileToDeviceTypeController(IFormFileToDeviceTypeService formfiletodevicetypeService)
    {
        _formfiletodevicetypeService = formfiletodevicetypeService;
    }
    // GET: api/FormFileToDeviceType/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Paging comes from the query string, e.g. ?pageIndex=2&pageSize=20; when omitted, the
        // service receives 0 and -1.
        return Ok(await _formfiletodevicetypeService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/FormFileToDeviceType/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // A non-numeric id such as "abc" makes long.Parse throw before the service is called.
        return Ok(await _formfiletodevicetypeService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/FormFileToDeviceType
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] FormFileToDeviceTypeIOModel model, CancellationToken cancellationToken)
    {
        var response = await _formfiletodevicetypeService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/FormFileToDeviceType/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _formfiletodevicetypeService.DeleteAsync(id, cancellationToken));
    }

    // GET: api/FormFileToDeviceType/GetProtocolDeviceTypeList
    [HttpGet("GetProtocolDeviceTypeList")]
    public async Task<IActionResult> GetProtocolDeviceTypeList(CancellationToken cancellationToken)
    {
        // The literal segment outranks the {id} template in routing, so this path never reaches
        // Get by id.
        return Ok(await _formfiletodevicetypeService.GetProtocolDeviceTypeListAsync(cancellationToken));
    }
}
