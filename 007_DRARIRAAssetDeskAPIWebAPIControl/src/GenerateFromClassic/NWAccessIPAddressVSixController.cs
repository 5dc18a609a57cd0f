using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// NW_ACCESS_IP_ADDRESS_V6 controller class.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class NWAccessIPAddressVSixController : ControllerBase
{
    /// <summary>
    /// The route token [controller] takes the class name minus "Controller", so this API answers
    /// under api/NWAccessIPAddressVSix, not api/NWAccessIPAddressV6.
    /// </summary>
    private readonly INWAccessIPAddressV6Service _nwaccessipaddressv6Service;
    
    /// <summary>
    /// The service is injected, and all actions here delegate to it without any checks of their
    /// own.
    /// </summary>
    public NWAccessIPAddressVSixController(INWAccessIPAddressV6Service nwaccessipaddressv6Service)
    {
        _nwaccessipaddressv6Service = nwaccessipaddressv6Service;
    }
    
    /// <summary>
    /// Gets a group of NW_ACCESS_IP_ADDRESS_V6.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="pageIndex">Source set page index.</param>
    /// <param name="pageSize">Source set page size.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,
        [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        // If the query omits pageSize, the default of -1 is forwarded as is. Its meaning rests
        // with the service.
        return Ok(await _nwaccessipaddressv6Service.GetAsync(cancellationToken, pageIndex, pageSize));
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
        // The id arrives as a string. long.Parse throws FormatException or OverflowException for
        // non-numeric or out-of-range text, and nothing here catches it.
        return Ok(await _nwaccessipaddressv6Service.GetByIdAsync(long.Parse(id), cancellationToken));
    }
    
    /// <summary>
    /// Upserts a NW_ACCESS_IP_ADDRESS_V6 record.
    /// </summary>
    /// <param name="model">NW_ACCESS_IP_ADDRESS_V6 IOModel.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] NWAccessIPAddressV6IOModel model, CancellationToken cancellationToken)
    {
        // Insert and update share this PUT. Which one happens is decided by the service, not by
        // the HTTP verb.
        return Ok(await _nwaccessipaddressv6Service.StoreAsync(model, cancellationToken));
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
        // Here the id binds as long, so under [ApiController] invalid text returns 400 before the
        // action runs. The string-typed GET routes fail differently.
        return Ok(await _nwaccessipaddressv6Service.DeleteAsync(id, cancellationToken));
    }

    /// <summary>
    ///  Gets a list of NW_ACCESS_IP_ADDRESS_V6 with specified ASSET_ID.
    /// </summary>
    /// <param name="assetid">ASSET_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid,
        CancellationToken cancellationToken)
    {
        // A malformed assetid makes long.Parse throw, and the exception is not caught in this
        // action.
        return Ok(await _nwaccessipaddressv6Service.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
    }
    
    /// <summary>
    ///  Gets a list of NW_ACCESS_IP_ADDRESS_V6 with specified NW_ACCESS_ID.
    /// </summary>
    /// <param name="nwaccessid">NW_ACCESS_ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result.</returns>
    [HttpGet]
    [Route("GetByNWAccessId/{nwaccessid}")]
    public async Task<IActionResult> GetByNWAccessId([FromRoute] string nwaccessid,
        CancellationToken cancellationToken)
    {
        // A malformed nwaccessid makes long.Parse throw in the same way as the other string-typed
        // routes.
        return Ok(await _nwaccessipaddressv6Service.GetListByNWAccessIdAsync(long.Parse(nwaccessid), cancellationToken));
    }
}
