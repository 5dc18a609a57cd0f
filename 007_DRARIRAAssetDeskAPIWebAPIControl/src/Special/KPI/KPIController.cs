/*
 * Serves KPI data under api/KPI: the KPIs of one asset by ID, plus a current report and a history
 * report that need no input beyond the cancellation token. Each action only forwards to
 * IKPIService and returns its result with status 200.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.KPI;
using DRARIRA.AssetDesk.API.BLL.Services.Special.KPI;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// KPI Class for all interactions
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class KPIController : ControllerBase
{
  private readonly IKPIService _kpiService;

  /// <summary>
  /// Initializes a new instance of the <see cref="KPIController" /> class.
  /// </summary>
  /// <param name="kpiService">Service for KPIs</param>
  public KPIController(IKPIService kpiService)
  {
    _kpiService = kpiService;
  }

  [HttpGet("GetAssetKPI/{id}")]
  public async Task<IActionResult> GetAssetKPI(
      [FromRoute] string id,
      CancellationToken cancellationToken)
  {
    // The id route value is text; long.Parse throws for anything that is not a whole number within
    // long's range.
    var response = await _kpiService.GetAsset_KPIAsync(long.Parse(id), cancellationToken);
    return Ok(response);
  }

  [HttpGet("GetReportAssetKPI")]
  public async Task<IActionResult> GetReportAssetKPI(
      CancellationToken cancellationToken)
  {
    var response = await _kpiService.GetReportAsset_KPIAsync(cancellationToken);
    return Ok(response);
  }

  /// <summary>
  /// The route segment is GetReportAssetKPIHistory, while the method name contains an underscore,
  /// so clients must call the route form.
  /// </summary>
  [HttpGet("GetReportAssetKPIHistory")]
  public async Task<IActionResult> GetReportAssetKPI_History(
      CancellationToken cancellationToken)
  {
    var response = await _kpiService.GetReportAsset_KPI_HistoryAsync(cancellationToken);
    return Ok(response);
  }
}
