/*
 * Handles localization column records at api/LocalizationColumn by forwarding each request to
 * ILocalizationColumnService and returning its JsonResponse wrapped in Ok. No action reads or
 * writes anything but the injected service, so requests are independent.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

/// <summary>
/// Attribute routing replaces [controller] with the class name minus the Controller suffix, giving
/// api/LocalizationColumn.
/// </summary>
[ApiController]
[Authorize]
[Route("api/[controller]")]
public class LocalizationColumnController : ControllerBase
{
    private readonly ILocalizationColumnService _localizationcolumnService;

    public LocalizationColumnController(ILocalizationColumnService localizationcolumnService)
    {
        _localizationcolumnService = localizationcolumnService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _localizationcolumnService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    /// <summary>
    /// GET api/LocalizationColumn/42 lands here and calls GetByIdAsync(42), since the path stays
    /// text until Int64.Parse converts it.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationcolumnService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] LocalizationColumnIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationcolumnService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// Unlike Get by id, this action binds a long directly, so [ApiController] refuses bad ids with
    /// a 400.
    /// </summary>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationcolumnService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
