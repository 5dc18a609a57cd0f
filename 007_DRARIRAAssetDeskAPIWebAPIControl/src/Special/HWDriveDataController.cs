namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Controller Class for HWDriveData
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class HWDriveDataController : ControllerBase
{
  private readonly IHwDriveService _hwDriveService;

  /// <summary>
  /// Initializes a new instance of the <see cref="HWDriveDataController"/> class.
  /// </summary>
  /// <param name="hwDriveService">Service for HwDriveData</param>
  public HWDriveDataController(IHwDriveService hwDriveService)
  {
    _hwDriveService = hwDriveService;
  }

  /// <summary>
  /// The route value is a string, and long.Parse throws on anything that is not a valid 64-bit
  /// integer. In that case no 400 response is built here.
  /// </summary>
  [HttpGet("GetByAssetId/{assetid}")]
  public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
  {
    // This returns a list per asset, unlike the single-result lookups in the sibling hardware
    // controllers.
    var response = await _hwDriveService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
    return Ok(response);
  }
}
