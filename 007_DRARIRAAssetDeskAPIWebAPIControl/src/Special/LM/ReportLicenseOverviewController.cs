/*
 * Exposes the license overview report under api/ReportLicenseOverview. A GET returns it
 * unfiltered, and a POST returns it filtered by a dictionary sent in the body. Both actions
 * forward to IRtLicenseOverviewService and return its result with status 200.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.LM;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.LM;
using DRARIRA.AssetDesk.API.BLL.Services.Special.LM;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

/// <summary>
/// Controller Class for RtLicenseOverview
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportLicenseOverviewController : ControllerBase
{
  private readonly IRtLicenseOverviewService _rtLicenseOverviewService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportLicenseOverviewController"/> class.
  /// </summary>
  /// <param name="rtLicenseOverviewService">Service for ReportLicenseOverview</param>
  public ReportLicenseOverviewController(IRtLicenseOverviewService rtLicenseOverviewService)
  {
    _rtLicenseOverviewService = rtLicenseOverviewService;
  }

  [HttpGet]
  public async Task<IActionResult> Get(CancellationToken cancellationToken)
  {
    var response = await _rtLicenseOverviewService.GetAsync(cancellationToken);
    return Ok(response);
  }

  /// <summary>
  /// POST lets the filter travel as a JSON body. Each key names a filter, and its value pairs a
  /// TypeCode with an untyped object. The dictionary reaches the service unchanged, so an empty one
  /// arrives empty.
  /// </summary>
  [HttpPost("GetByFilter")]
  public async Task<IActionResult> GetByFilter([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
  {
    var response = await _rtLicenseOverviewService.GetByFilterAsync(rtFilter, cancellationToken);
    return Ok(response);
  }
}
