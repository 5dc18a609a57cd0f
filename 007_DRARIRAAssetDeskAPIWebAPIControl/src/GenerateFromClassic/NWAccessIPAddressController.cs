using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// NW_ACCESS_IP_ADDRESS controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class NWAccessIPAddressController : ControllerBase
{
    /// <summary>
    /// Supplied by dependency injection. Every action of this controller delegates to this service
    /// and adds no logic of its own.
    /// </summary>
    private readonly INWAccessIPAddressService _nwaccessipaddressService;
    
    public NWAccessIPAddressController(INWAccessIPAddressService nwaccessipaddressService)
    {
        _nwaccessipaddressService = nwaccessipaddressService;
    }
    
    /// <summary>
    /// Gets a group of NW_ACCESS_IP_ADDRESS.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // When the query omits pageSize, -1 is passed on unchanged, and pageIndex defaults to 0.
        // How the service reads those values is decided there, not here.
        return Ok(await _nwaccessipaddressService.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // The id is bound as text and converted here. long.Parse throws FormatException for
        // non-numeric text and OverflowException beyond the long range, and neither is caught in
        // this action.
        return Ok(await _nwaccessipaddressService.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a NW_ACCESS_IP_ADDRESS record.
    /// </summary>
    /// <param name="model">NW_ACCESS_IP_ADDRESS IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] NWAccessIPAddressIOModel model, CancellationToken cancellationToken)
    {
        // PUT covers both insert and update. Choosing between them is left to the service, and its
        // result is returned as the response body.
        return Ok(await _nwaccessipaddressService.StoreAsync(model, cancellationToken));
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
        // Unlike the GET by id, this id is bound as long. With [ApiController], a non-numeric
        // route value yields a 400 response before the action runs.
        return Ok(await _nwaccessipaddressService.DeleteAsync(id, cancellationToken));
    }

    /// <summary>
    ///  Gets a list of NW_ACCESS_IP_ADDRESS with specified ASSET_ID.
    /// </summary>
    /// <param name="assetid">ASSET_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid,
        CancellationToken cancellationToken)
    {
        // This uses the same long.Parse conversion as the GET by id, so a malformed assetid throws
        // here instead of producing a 400.
        return Ok(await _nwaccessipaddressService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
    
    /// <summary>
    ///  Gets a list of NW_ACCESS_IP_ADDRESS with specified NW_ACCESS_ID.
    /// </summary>
    /// <param name="nwaccessid">NW_ACCESS_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByNWAccessId/{nwaccessid}")]
    public async Task<IActionResult> GetByNWAccessId([FromRoute] string nwaccessid,
        CancellationToken cancellationToken)
    {
        // A malformed nwaccessid throws from long.Parse in the same way. The list is returned as
        // the service produced it.
        return Ok(await _nwaccessipaddressService.GetListByNWAccessIdAsync(long.Parse(nwaccessid), cancellationToken));
    }
}
