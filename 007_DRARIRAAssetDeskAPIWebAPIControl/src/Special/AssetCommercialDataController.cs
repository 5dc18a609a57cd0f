/*
 * Exposes authenticated endpoints under api/AssetCommercialData that read and store asset
 * commercial data through IAssetCommercialDataService. Route IDs are parsed to long here, while
 * list bodies go to the service as they arrive. The single-item store route wraps its model in a
 * one-element list, so both store routes reach the same service method. Every action answers 200
 * with whatever the service returns.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

/// <summary>
/// Controller Class for AssetCommercialData
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class AssetCommercialDataController : ControllerBase
{
  /// <summary>
  /// Set once by the constructor and used by every action; it is the class's only dependency.
  /// </summary>
  private readonly IAssetCommercialDataService _assetCommercialDataService;

  /// <summary>
  /// Initializes a new instance of the <see cref="AssetCommercialDataController"/> class.
  /// </summary>
  /// <param name="assetCommercialDataService">Service for AssetCommercialData</param>
  public AssetCommercialDataController(IAssetCommercialDataService assetCommercialDataService)
  {
    _assetCommercialDataService = assetCommercialDataService;
  }

  [HttpGet("GetByAssetId/{assetid}/{treenodeID}")]
  public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, [FromRoute] string treenodeID, CancellationToken cancellationToken)
  {
    // Both IDs arrive as route strings with no type constraint, so long.Parse does the checking:
    // /GetByAssetId/12/34 passes 12 and 34, while /GetByAssetId/12/x throws before the service is
    // called.
    var response = await _assetCommercialDataService.GetByAssetIDAsync(long.Parse(assetid), long.Parse(treenodeID), cancellationToken);
    return Ok(response);
  }

  [HttpPut("GetEnBlocByAssetId")]
  public async Task<IActionResult> GetEnBlocByAssetId([FromBody] List<GetEnBlocIOModel> model, CancellationToken cancellationToken)
  {
    var response = await _assetCommercialDataService.GetEnBlocByAssetIDAsync(model, cancellationToken);
    return Ok(response);
  }

  [HttpPut("StoreAssetCommercialInfo")]
  public async Task<IActionResult> StoreAssetCommercialInfo([FromBody] AssetCommercialIOModel model, CancellationToken cancellationToken)
  {
    // Wrapping lets a single model take the same path as StoreEnBlocAssetCommercialInfo, which
    // sends its whole list.
    var modelList = new List<AssetCommercialIOModel> { model };

    var response = await _assetCommercialDataService.StoreAssetCommercialInfoAsync(modelList, cancellationToken);
    return Ok(response);
  }

  [HttpPut("StoreEnBlocAssetCommercialInfo")]
  public async Task<IActionResult> StoreEnBlocAssetCommercialInfo([FromBody] List<AssetCommercialIOModel> model, CancellationToken cancellationToken)
  {
    var response = await _assetCommercialDataService.StoreAssetCommercialInfoAsync(model, cancellationToken);
    return Ok(response);
  }
}
