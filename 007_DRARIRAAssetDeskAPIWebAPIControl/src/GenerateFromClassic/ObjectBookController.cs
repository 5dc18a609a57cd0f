using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// OBJECT_BOOK controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ObjectBookController : ControllerBase
{
    /// <summary>
    /// Injected service. This controller offers only list, fetch, store and delete, with no filter
    /// routes.
    /// </summary>
    private readonly IObjectBookService _objectbookService;
    
    public ObjectBookController(IObjectBookService objectbookService)
    {
        _objectbookService = objectbookService;
    }
    
    /// <summary>
    /// Gets a group of OBJECT_BOOK.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // When the query omits them, pageIndex 0 and pageSize -1 are forwarded unchanged. Their
        // meaning lies with the service.
        return Ok(await _objectbookService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // The id is parsed from text. Non-numeric or overflowing input throws from long.Parse and
        // is not caught here.
        return Ok(await _objectbookService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a OBJECT_BOOK record.
    /// </summary>
    /// <param name="model">OBJECT_BOOK IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] ObjectBookIOModel model, CancellationToken cancellationToken)
    {
        // PUT does both insert and update, and the service picks which one.
        return Ok(await _objectbookService.StoreAsync(model, cancellationToken));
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
        // The id binds as long, so invalid text gets a 400 from [ApiController] before this code
        // runs.
        return Ok(await _objectbookService.DeleteAsync(id, cancellationToken));
    }
}
