/*
 * Returns the installed-software report for one tree node under
 * api/ReportInstalledSoftware/{treeNodeID}, with paging optional in the query string. It parses
 * the node ID and passes it, the cancellation token and the paging values to
 * IRtInstalledSoftwareService. The result comes back with status 200.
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
/// Controller Class for RtInstalledSoftware
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportInstalledSoftwareController : ControllerBase
{
  private readonly IRtInstalledSoftwareService _rtInstalledSoftwareService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportInstalledSoftwareController"/> class.
  /// </summary>
  /// <param name="rtInstalledSoftwareService">Service for ReportInstalledSoftware</param>
  public ReportInstalledSoftwareController(IRtInstalledSoftwareService rtInstalledSoftwareService)
  {
    _rtInstalledSoftwareService = rtInstalledSoftwareService;
  }

  [HttpGet("{treeNodeID}")]
  public async Task<IActionResult> Get(
      [FromRoute] string treeNodeID,
      CancellationToken cancellationToken,
      [FromQuery] int pageIndex = default,
      [FromQuery] int pageSize = -1)
  {
    // The arguments go as node ID, token, pageIndex, pageSize, which differs from the action's own
    // parameter order. A node ID beyond long's range, such as 99999999999999999999, makes
    // long.Parse throw OverflowException before the call.
    var response = await _rtInstalledSoftwareService.GetWithTreeNodeIdAsync(
                                                                    long.Parse(treeNodeID),
                                                                    cancellationToken,
                                                                    pageIndex,
                                                                    pageSize);
    return Ok(response);
  }
}
