/*
 * Returns the enterprise overview report for one tree node under
 * api/ReportEnterpriseOverview/{treeNodeID}, with paging optional in the query string. The action
 * converts the node ID to long and hands it, the paging values and the cancellation token to
 * IRtEnterpriseOverviewService. It answers 200 with whatever comes back.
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
/// Controller Class for RtEnterpriseOverview
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportEnterpriseOverviewController : ControllerBase
{
  private readonly IRtEnterpriseOverviewService _rtEnterpriseOverviewService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportEnterpriseOverviewController"/> class.
  /// </summary>
  /// <param name="rtEnterpriseOverviewService">Service for ReportEnterpriseOverview</param>
  public ReportEnterpriseOverviewController(IRtEnterpriseOverviewService rtEnterpriseOverviewService)
  {
    _rtEnterpriseOverviewService = rtEnterpriseOverviewService;
  }

  [HttpGet("{treeNodeID}")]
  public async Task<IActionResult> Get(
      [FromRoute] string treeNodeID,
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    // Node 100 with ?pageIndex=2&pageSize=25 gives GetWithTreeNodeIdAsync(100, token, 2, 25).
    // ASP.NET Core binds the token to the request's abort signal, so a dropped connection can
    // cancel the service call.
    var response = await _rtEnterpriseOverviewService.GetWithTreeNodeIdAsync(
                                                                    long.Parse(treeNodeID),
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }
}
