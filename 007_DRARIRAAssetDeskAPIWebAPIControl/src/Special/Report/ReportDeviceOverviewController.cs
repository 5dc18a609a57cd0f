/*
 * Returns the device overview report for a tree node under api/ReportDeviceOverview/{treeNodeID},
 * with optional paging in the query string. It parses the node ID and passes it, the paging values
 * and the cancellation token to IRtDeviceOverviewService, answering 200 with the result.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Controller Class for RtDeviceOverview
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportDeviceOverviewController : ControllerBase
{
  private readonly IRtDeviceOverviewService _rtDeviceOverviewService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportDeviceOverviewController"/> class.
  /// </summary>
  /// <param name="rtDeviceOverviewService">Service for ReportDeviceOverview</param>
  public ReportDeviceOverviewController(IRtDeviceOverviewService rtDeviceOverviewService)
  {
    _rtDeviceOverviewService = rtDeviceOverviewService;
  }

  [HttpGet("{treeNodeID}")]
  public async Task<IActionResult> Get(
      [FromRoute] string treeNodeID,
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    // With no query string, pageIndex is 0 and pageSize is -1, so GET api/ReportDeviceOverview/7
    // calls GetWithTreeNodeIdAsync(7, token, 0, -1). The service decides what -1 means, and
    // long.Parse throws on a node ID like "7x".
    var response = await _rtDeviceOverviewService.GetWithTreeNodeIdAsync(
                                                                    long.Parse(treeNodeID),
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }
}
