/*
 * Forwards form host designer requests to the injected service, one service call per action, and
 * returns each awaited result as 200 OK. It holds only the service reference, so each request is
 * handled on its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// All four actions sit under api/FormHostDesigner and require an authenticated user.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class FormHostDesignerController : ControllerBase
{
    private readonly IFormHostDesignerService _formhostdesignerService;
    public FormHostDesignerController(IFormHostDesignerService formhostdesignerService)
    {
        _formhostdesignerService = formhostdesignerService;
    }
    // GET: api/FormHostDesigner/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Both paging values are passed on as given; what pageSize -1 means is left to the
        // service.
        return Ok(await _formhostdesignerService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/FormHostDesigner/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // The id is bound as text and parsed here, so a value like "12x" throws FormatException.
        // Delete binds a long instead, and ApiController model validation answers 400 there.
        return Ok(await _formhostdesignerService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/FormHostDesigner
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] FormHostDesignerIOModel model, CancellationToken cancellationToken)
    {
        var response = await _formhostdesignerService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/FormHostDesigner/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _formhostdesignerService.DeleteAsync(id, cancellationToken));
    }


}
