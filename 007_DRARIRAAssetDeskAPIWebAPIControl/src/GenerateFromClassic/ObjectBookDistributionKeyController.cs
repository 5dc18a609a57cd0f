using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// OBJECT_BOOK_DISTRIBUTION_KEY controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ObjectBookDistributionKeyController : ControllerBase
{
    /// <summary>
    /// Injected service. The actions forward to it without any checks and wrap each result in Ok.
    /// </summary>
    private readonly IObjectBookDistributionKeyService _objectbookdistributionkeyService;
    
    public ObjectBookDistributionKeyController(IObjectBookDistributionKeyService objectbookdistributionkeyService)
    {
        _objectbookdistributionkeyService = objectbookdistributionkeyService;
    }
    
    /// <summary>
    /// Gets a group of OBJECT_BOOK_DISTRIBUTION_KEY.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Missing query values become pageIndex 0 and pageSize -1, and the service decides what
        // those values select.
        return Ok(await _objectbookdistributionkeyService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // The string id is converted with long.Parse. A FormatException or OverflowException from
        // bad text is not caught in this action.
        return Ok(await _objectbookdistributionkeyService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a OBJECT_BOOK_DISTRIBUTION_KEY record.
    /// </summary>
    /// <param name="model">OBJECT_BOOK_DISTRIBUTION_KEY IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] ObjectBookDistributionKeyIOModel model, CancellationToken cancellationToken)
    {
        // A single PUT handles both create and update. Which one happens depends on the service's
        // reading of the model.
        return Ok(await _objectbookdistributionkeyService.StoreAsync(model, cancellationToken));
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
        // Because the id is typed long, [ApiController] turns unparsable text into a 400 before
        // the action is called.
        return Ok(await _objectbookdistributionkeyService.DeleteAsync(id, cancellationToken));
    }
}
