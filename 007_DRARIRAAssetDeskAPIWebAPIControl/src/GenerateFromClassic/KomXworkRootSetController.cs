/*
 * Exposes KomXworkRootSet records at api/KomXworkRootSet through list, get-by-id, store and delete
 * actions. Each action is a single await on IKomXworkRootSetService followed by Ok, and only the
 * injected service is shared between actions.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class KomXworkRootSetController : ControllerBase
{
    private readonly IKomXworkRootSetService _komxworkrootsetService;

    /// <summary>
    /// The service comes from dependency injection, so it must be registered in the container or
    /// the controller cannot be built.
    /// </summary>
    public KomXworkRootSetController(IKomXworkRootSetService komxworkrootsetService)
    {
        _komxworkrootsetService = komxworkrootsetService;
    }

    /// <summary>
    /// Query strings bind by name, so ?pageSize=20 with no pageIndex reaches GetAsync as (0, 20).
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _komxworkrootsetService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkrootsetService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] KomXworkRootSetIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkrootsetService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// Here the id binds straight to long, so a non-numeric segment gives a 400 from model
    /// validation rather than an exception as in Get by id.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworkrootsetService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
