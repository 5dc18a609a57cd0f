/*
 * Returns the operating-system overview report for one tree node under
 * api/ReportOSOverview/{treeNodeID}, with paging optional in the query string. The route comes
 * from the class name, while the work is done by IRtOperatingSystemService. The action parses the
 * node ID, forwards it with the paging values and the cancellation token, and answers 200 with the
 * result.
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
/// Controller Class for RtOperatingSystemOverview
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportOSOverviewController : ControllerBase
{
  /// <summary>
  /// The field name says overview, but its type is IRtOperatingSystemService.
  /// </summary>
  private readonly IRtOperatingSystemService _rtOperatingSystemOverviewService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportOSOverviewController"/> class.
  /// </summary>
  /// <param name="rtOperatingSystemOverviewService">Service for ReportOSOverview</param>
  public ReportOSOverviewController(IRtOperatingSystemService rtOperatingSystemOverviewService)
  {
    _rtOperatingSystemOverviewService = rtOperatingSystemOverviewService;
  }

  [HttpGet("{treeNodeID}")]
  public async Task<IActionResult> Get(
      [FromRoute] string treeNodeID,
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    // Missing paging values arrive as pageIndex 0 and pageSize -1, and long.Parse rejects a
    // non-numeric node ID before the service runs.
    var response = await _rtOperatingSystemOverviewService.GetWithTreeNodeIdAsync(
                                                                    long.Parse(treeNodeID),
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }
}
