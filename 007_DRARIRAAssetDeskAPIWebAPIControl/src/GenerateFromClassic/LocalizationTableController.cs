/*
 * Manages localization table records at api/LocalizationTable through four actions. Each delegates
 * to ILocalizationTableService and sends back its JsonResponse with status 200. The service,
 * injected through the constructor, is the only state the actions share.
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
public class LocalizationTableController : ControllerBase
{
    private readonly ILocalizationTableService _localizationtableService;

    public LocalizationTableController(ILocalizationTableService localizationtableService)
    {
        _localizationtableService = localizationtableService;
    }

    /// <summary>
    /// Without query values the call is GetAsync(token, 0, -1), and explicit values such as
    /// ?pageIndex=2&amp;pageSize=10 pass through unchanged.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _localizationtableService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    /// <summary>
    /// Int64.Parse accepts surrounding whitespace and a leading sign, so "-5" parses to -5 and is
    /// sent to GetByIdAsync.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationtableService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] LocalizationTableIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationtableService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// The result of DeleteAsync is returned unchanged in a 200 response.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationtableService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
