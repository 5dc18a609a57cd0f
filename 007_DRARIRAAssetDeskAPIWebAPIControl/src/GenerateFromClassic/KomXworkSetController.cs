/*
 * Serves KomXworkSet records at api/KomXworkSet. Each request's input goes to IKomXworkSetService,
 * and the resulting JsonResponse is returned with status 200 whatever it contains.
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
public class KomXworkSetController : ControllerBase
{
    /// <summary>
    /// This field is readonly and set once in the constructor, so every action of one controller
    /// instance uses the same service.
    /// </summary>
    private readonly IKomXworkSetService _komxworksetService;

    public KomXworkSetController(IKomXworkSetService komxworksetService)
    {
        _komxworksetService = komxworksetService;
    }

    /// <summary>
    /// The CancellationToken is bound to the request's abort signal, so a dropped connection can
    /// cancel GetAsync.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _komxworksetService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        // An id such as "12" becomes 12L, while "abc" or a value past long.MaxValue throws before
        // the service is called.
        JsonResponse response = await _komxworksetService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] KomXworkSetIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _komxworksetService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // The JsonResponse from DeleteAsync is returned as it is, so the HTTP status is 200
        // whenever the call completes.
        JsonResponse response = await _komxworksetService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
