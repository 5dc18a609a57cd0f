/*
 * Handles reminders under api/ReportReminder. A POST reads the reminders that match a filter
 * dictionary, and a PUT stores a list of reminder entries through StoreIsReadAsync. Both actions
 * forward their bodies unchanged to IRtReminderService and return its result with status 200.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

/// <summary>
/// Controller Class for RtReminder
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportReminderController : ControllerBase
{
  private readonly IRtReminderService _rtReminderService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportReminderController"/> class.
  /// </summary>
  /// <param name="rtReminderService">Service for ReportReminder</param>
  public ReportReminderController(IRtReminderService rtReminderService)
  {
    _rtReminderService = rtReminderService;
  }

  [HttpPost("Reminder")]
  public async Task<IActionResult> GetReminder([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
  {
    // Each filter key names a filter, and its value pairs a TypeCode with an untyped object; POST
    // carries the dictionary as the body.
    var response = await _rtReminderService.GetReminderAsync(rtFilter, cancellationToken);
    return Ok(response);
  }

  [HttpPut("StoreIsRead")]
  public async Task<IActionResult> StoreIsRead([FromBody] List<ReminderListDataModel> model, CancellationToken cancellationToken)
  {
    // The whole list goes to the service in one call, so several entries can be stored with a
    // single request.
    var response = await _rtReminderService.StoreIsReadAsync(model, cancellationToken);
    return Ok(response);
  }
}
