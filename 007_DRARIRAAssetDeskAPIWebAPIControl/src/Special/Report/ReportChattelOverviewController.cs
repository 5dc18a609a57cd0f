/*
 * Returns the chattel overview report for one tree node under
 * api/ReportChattelOverview/{treeNodeID}, with optional paging taken from the query string. The
 * action parses the node ID and passes it, the paging values and the cancellation token to
 * IRtChattelOverviewService. It returns the service result with status 200.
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
/// Controller Class for RtChattelOverview
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportChattelOverviewController : ControllerBase
{
  private readonly IRtChattelOverviewService _rtChattelOverviewService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportChattelOverviewController"/> class.
  /// </summary>
  /// <param name="rtChattelOverviewService">Service for ReportChattelOverview</param>
  public ReportChattelOverviewController(IRtChattelOverviewService rtChattelOverviewService)
  {
    _rtChattelOverviewService = rtChattelOverviewService;
  }

  [HttpGet("{treeNodeID}")]
  public async Task<IActionResult> Get(
      [FromRoute] string treeNodeID,
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    // For GET api/ReportChattelOverview/42?pageSize=50 the call is GetWithTreeNodeIdAsync(42,
    // token, 0, 50), because a missing pageIndex defaults to 0. A non-numeric node ID makes
    // long.Parse throw before this call.
    var response = await _rtChattelOverviewService.GetWithTreeNodeIdAsync(
                                                                    long.Parse(treeNodeID),
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }
}
