/*
 * Maps api/KomXworkProjectSetting to four actions. Each forwards to IKomXworkProjectSettingService
 * and wraps its JsonResponse in a 200 result, so any outcome the service reports travels in the
 * body rather than the status code. The injected service is the only state the actions share.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// Every action needs an authenticated caller, and [ApiController] answers 400 on binding errors
/// before the action body runs.
/// </summary>
[ApiController]
[Authorize]
[Route("api/[controller]")]
public class KomXworkProjectSettingController : ControllerBase
{
    private readonly IKomXworkProjectSettingService _komxworkprojectsettingService;

    public KomXworkProjectSettingController(IKomXworkProjectSettingService komxworkprojectsettingService)
    {
        _komxworkprojectsettingService = komxworkprojectsettingService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _komxworkprojectsettingService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    /// <summary>
    /// The two Get methods are told apart by route template, not by their C# signatures: a path
    /// segment after the controller name selects this one.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkprojectsettingService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// The route carries no id, so whatever identifies the record must come in the body model.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] KomXworkProjectSettingIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkprojectsettingService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkprojectsettingService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
