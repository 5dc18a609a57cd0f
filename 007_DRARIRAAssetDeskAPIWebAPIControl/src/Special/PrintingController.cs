/*
 * Supplies printing data under api/Printing through IPrintingService: label data for a tree node,
 * and disposal data for a set of assets.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

/// <summary>
/// Controller Class for Printing
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class PrintingController : ControllerBase
{
  private readonly IPrintingService _PrintingService;

  /// <summary>
  /// Initializes a new instance of the <see cref="PrintingController"/> class.
  /// </summary>
  /// <param name="PrintingService">Service for Printing</param>
  public PrintingController(IPrintingService PrintingService)
  {
    _PrintingService = PrintingService;
  }

  [HttpGet("GetLabelData/{treenodeID}/{subordinateObjects}")]
  public async Task<IActionResult> GetLabelData([FromRoute] string treenodeID, [FromRoute] string subordinateObjects, CancellationToken cancellationToken)
  {
    // Both route values are text. bool.Parse accepts "true" or "False" in any case but throws on
    // "1" or "yes", so /GetLabelData/5/true works while /GetLabelData/5/1 fails before the service
    // call.
    var response = await _PrintingService.GetLabelData(long.Parse(treenodeID), bool.Parse(subordinateObjects), cancellationToken);
    return Ok(response);
  }

  [HttpPut("GetAssetDisposedData")]
  public async Task<IActionResult> GetAssetDisposedData([FromBody] List<long> lstAssetID, CancellationToken cancellationToken)
  {
    // The asset IDs come as a JSON array in the PUT body, for example [3, 8], and are passed on as
    // given.
    var response = await _PrintingService.GetAssetDisposedData(lstAssetID, cancellationToken);
    return Ok(response);
  }
}
