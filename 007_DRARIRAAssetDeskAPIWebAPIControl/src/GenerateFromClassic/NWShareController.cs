using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// NW_SHARE controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class NWShareController : ControllerBase
{
    /// <summary>
    /// Injected service. The controller adds no validation beyond model binding.
    /// </summary>
    private readonly INWShareService _nwshareService;
    
    public NWShareController(INWShareService nwshareService)
    {
        _nwshareService = nwshareService;
    }
    
    /// <summary>
    /// Gets a group of NW_SHARE.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // Omitted paging values arrive as pageIndex 0 and pageSize -1. They are passed to the
        // service untouched.
        return Ok(await _nwshareService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // long.Parse throws on non-numeric or out-of-range id text, and nothing catches it in this
        // action.
        return Ok(await _nwshareService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a NW_SHARE record.
    /// </summary>
    /// <param name="model">NW_SHARE IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] NWShareIOModel model, CancellationToken cancellationToken)
    {
        // Whether the record is inserted or updated is decided by the service, not here.
        return Ok(await _nwshareService.StoreAsync(model, cancellationToken));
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
        // Binding the id as long lets [ApiController] answer invalid text with 400 before the
        // action is called.
        return Ok(await _nwshareService.DeleteAsync(id, cancellationToken));
    }

    /// <summary>
    ///  Gets a list of NW_SHARE with specified ASSET_ID.
    /// </summary>
    /// <param name="assetid">ASSET_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid,
        CancellationToken cancellationToken)
    {
        // A malformed assetid throws from long.Parse instead of producing a 400.
        return Ok(await _nwshareService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
}
