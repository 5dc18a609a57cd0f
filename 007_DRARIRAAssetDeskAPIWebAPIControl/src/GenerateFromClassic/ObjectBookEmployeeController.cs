using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// OBJECT_BOOK_EMPLOYEE controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ObjectBookEmployeeController : ControllerBase
{
    /// <summary>
    /// Injected service. Every action here is a direct pass-through to it.
    /// </summary>
    private readonly IObjectBookEmployeeService _objectbookemployeeService;
    
    public ObjectBookEmployeeController(IObjectBookEmployeeService objectbookemployeeService)
    {
        _objectbookemployeeService = objectbookemployeeService;
    }
    
    /// <summary>
    /// Gets a group of OBJECT_BOOK_EMPLOYEE.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // The defaults pageIndex 0 and pageSize -1 apply when the query leaves them out.
        // Interpreting them is up to the service.
        return Ok(await _objectbookemployeeService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    /// <summary>
    /// Gets a set memeber by target database record unique identifier.
    /// </summary>
    /// <param name="id">Target database record unique identifier.</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id,
        CancellationToken cancellationToken)
    {
        // The id is parsed from a string, so non-numeric or out-of-range input throws from
        // long.Parse uncaught.
        return Ok(await _objectbookemployeeService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a OBJECT_BOOK_EMPLOYEE record.
    /// </summary>
    /// <param name="model">OBJECT_BOOK_EMPLOYEE IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] ObjectBookEmployeeIOModel model, CancellationToken cancellationToken)
    {
        // PUT stores both new and existing records, and the service chooses insert or update.
        return Ok(await _objectbookemployeeService.StoreAsync(model, cancellationToken));
    }

    /// <summary>
    /// Deletes a specified database record.
    /// </summary>
    /// <param name="id">Target database record unique identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpDelete]
    [Route("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // With the id bound as long, [ApiController] answers invalid text with 400 before the
        // service is called.
        return Ok(await _objectbookemployeeService.DeleteAsync(id, cancellationToken));
    }
}
