namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Controller Class for RtAssetDisposedData
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportAssetDisposedDataController : ControllerBase
{
  private readonly IRtAssetDisposedDataService _rtAssetDisposedDataService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportAssetDisposedDataController"/> class.
  /// </summary>
  /// <param name="rtAssetDisposedDataService">Service for ReportAssetDisposedData</param>
  public ReportAssetDisposedDataController(IRtAssetDisposedDataService rtAssetDisposedDataService)
  {
    _rtAssetDisposedDataService = rtAssetDisposedDataService;
  }

  /// <summary>
  /// This returns the full disposed-data report with no paging or filter parameters.
  /// </summary>
  [HttpGet]
  public async Task<IActionResult> Get(CancellationToken cancellationToken)
  {
    // The result is returned as 200 without inspecting it.
    var response = await _rtAssetDisposedDataService.GetAsync(cancellationToken);
    return Ok(response);
  }
}
