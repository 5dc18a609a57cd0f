using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// OBJECT_BOOK_DISTRIBUTION_KEY_PERCENT controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ObjectBookDistributionKeyPercentController : ControllerBase
{
    /// <summary>
    /// Injected service. The controller holds no state besides this reference.
    /// </summary>
    private readonly IObjectBookDistributionKeyPercentService _objectbookdistributionkeypercentService;
    
    public ObjectBookDistributionKeyPercentController(IObjectBookDistributionKeyPercentService objectbookdistributionkeypercentService)
    {
        _objectbookdistributionkeypercentService = objectbookdistributionkeypercentService;
    }
    
    /// <summary>
    /// Gets a group of OBJECT_BOOK_DISTRIBUTION_KEY_PERCENT.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // pageSize falls back to -1 and pageIndex to 0 when they are absent from the query. Both
        // are passed through unchanged.
        return Ok(await _objectbookdistributionkeypercentService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // long.Parse throws FormatException or OverflowException for text that is not a valid
        // long, and nothing here catches it.
        return Ok(await _objectbookdistributionkeypercentService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a OBJECT_BOOK_DISTRIBUTION_KEY_PERCENT record.
    /// </summary>
    /// <param name="model">OBJECT_BOOK_DISTRIBUTION_KEY_PERCENT IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] ObjectBookDistributionKeyPercentIOModel model, CancellationToken cancellationToken)
    {
        // Insert and update share this PUT. The service decides between them.
        return Ok(await _objectbookdistributionkeypercentService.StoreAsync(model, cancellationToken));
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
        // A long-typed route value means invalid text is rejected with 400 by [ApiController]
        // before this line runs.
        return Ok(await _objectbookdistributionkeypercentService.DeleteAsync(id, cancellationToken));
    }
}
