/*
 * Returns the port detail records that IHWIdeScsiPortDetailService holds for one asset under
 * api/HWIdeScsiPort, answering 200 with the service result.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Controller Class for HwIdeScsiPortDetail
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class HWIdeScsiPortController : ControllerBase
{
  private readonly IHWIdeScsiPortDetailService _hwIdeScsiPortDetailService;

  /// <summary>
  /// Initializes a new instance of the <see cref="HWIdeScsiPortController"/> class.
  /// </summary>
  /// <param name="hwIdeScsiPortDetailService">Service for HwIdeScsiPortDetail</param>
  public HWIdeScsiPortController(IHWIdeScsiPortDetailService hwIdeScsiPortDetailService)
  {
    _hwIdeScsiPortDetailService = hwIdeScsiPortDetailService;
  }

  [HttpGet("GetByAssetId/{assetid}")]
  public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
  {
    // The asset ID arrives as text. long.Parse turns "17" into 17 and throws on "17a" or on values
    // beyond long's range, so the service never gets unparsed input.
    var response = await _hwIdeScsiPortDetailService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
    return Ok(response);
  }
}
