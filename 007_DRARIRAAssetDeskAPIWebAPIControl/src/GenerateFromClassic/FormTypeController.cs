/*
 * Routes form type list, read, store and delete requests to the injected service and returns what
 * it produces as 200 OK, adding no checks of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class FormTypeController : ControllerBase
{
    private readonly IFormTypeService _formtypeService;
    /// <summary>
    /// The dependency injection container supplies the service; if it is not registered, creating
    /// the controller fails on the first request.
    /// </summary>
    public FormTypeController(IFormTypeService formtypeService)
    {
        _formtypeService = formtypeService;
    }
    // GET: api/FormType/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _formtypeService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/FormType/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // An id beyond the range of long, such as 9223372036854775808, makes long.Parse throw
        // OverflowException.
        return Ok(await _formtypeService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/FormType
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] FormTypeIOModel model, CancellationToken cancellationToken)
    {
        // The body is deserialized into the model and checked by ApiController model validation
        // before this runs; StoreAsync receives it as bound.
        var response = await _formtypeService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/FormType/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _formtypeService.DeleteAsync(id, cancellationToken));
    }


}
