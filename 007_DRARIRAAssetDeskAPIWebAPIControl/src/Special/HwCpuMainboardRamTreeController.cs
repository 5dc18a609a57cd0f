/*
 * Offers two authenticated reads over IHwCpuMainboardRamTreeService under
 * api/HwCpuMainboardRamTree: a paged listing and a lookup by asset ID. Neither action shapes the
 * data; both return the service result with status 200.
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
/// Controller Class for HwCpuMainboardRamTree
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class HwCpuMainboardRamTreeController : ControllerBase
{
  private readonly IHwCpuMainboardRamTreeService _hwCpuMainboardRamTreeService;

  /// <summary>
  /// Initializes a new instance of the <see cref="HwCpuMainboardRamTreeController"/> class.
  /// </summary>
  /// <param name="hwCpuMainboardRamTreeService">Service for HwCpuMainboardRamTree</param>
  public HwCpuMainboardRamTreeController(IHwCpuMainboardRamTreeService hwCpuMainboardRamTreeService)
  {
    _hwCpuMainboardRamTreeService = hwCpuMainboardRamTreeService;
  }

  /// <summary>
  /// Both paging values are optional query parameters. A bare GET passes pageIndex 0 and pageSize
  /// -1, while ?pageIndex=3&amp;pageSize=20 passes 3 and 20; the service decides what -1 means.
  /// </summary>
  [HttpGet]
  public async Task<IActionResult> Get(
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    var response = await _hwCpuMainboardRamTreeService.GetAsync(
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }

  [HttpGet("GetByAssetId/{assetid}")]
  public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
  {
    // long.Parse throws on non-numeric route text, so no service call is made for such input.
    var response = await _hwCpuMainboardRamTreeService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
    return Ok(response);
  }
}
