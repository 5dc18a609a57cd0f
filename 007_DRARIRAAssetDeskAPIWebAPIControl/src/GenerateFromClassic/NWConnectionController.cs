using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// NW_CONNECTION controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class NWConnectionController : ControllerBase
{
    /// <summary>
    /// Injected service. Each action forwards to it unchanged and wraps the result in Ok.
    /// </summary>
    private readonly INWConnectionService _nwconnectionService;
    
    public NWConnectionController(INWConnectionService nwconnectionService)
    {
        _nwconnectionService = nwconnectionService;
    }
    
    /// <summary>
    /// Gets a group of NW_CONNECTION.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // pageSize defaults to -1 and pageIndex to 0 when they are absent from the query. How
        // those defaults are read is up to the service.
        return Ok(await _nwconnectionService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // The string id goes through long.Parse, so non-numeric or overflowing text throws
        // FormatException or OverflowException here.
        return Ok(await _nwconnectionService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a NW_CONNECTION record.
    /// </summary>
    /// <param name="model">NW_CONNECTION IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] NWConnectionIOModel model, CancellationToken cancellationToken)
    {
        // One PUT serves both create and update. The service decides which, based on the model.
        return Ok(await _nwconnectionService.StoreAsync(model, cancellationToken));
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
        // The id binds as long, so [ApiController] rejects invalid text with 400 before the action
        // runs.
        return Ok(await _nwconnectionService.DeleteAsync(id, cancellationToken));
    }

    /// <summary>
    ///  Gets a list of NW_CONNECTION with specified ASSET_ID.
    /// </summary>
    /// <param name="assetid">ASSET_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid,
        CancellationToken cancellationToken)
    {
        // A malformed assetid throws from long.Parse and is not caught here.
        return Ok(await _nwconnectionService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
}
