/*
 * Serves localization data at api/LocalizationData with the standard list, get, store and delete
 * actions plus a full-info pair. StoreFullInfo accepts LocalizationDataFullInfoIOModel, the one
 * type used from the Special models namespace. Every action awaits one ILocalizationDataService
 * call and returns its JsonResponse with status 200. The injected service is the only shared
 * state.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class LocalizationDataController : ControllerBase
{
    private readonly ILocalizationDataService _localizationdataService;

    public LocalizationDataController(ILocalizationDataService localizationdataService)
    {
        _localizationdataService = localizationdataService;
    }

    /// <summary>
    /// Paging applies only here, because GetFullInfoList takes no paging values and passes on only
    /// the token.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _localizationdataService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationdataService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] LocalizationDataIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationdataService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationdataService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }


    /// <summary>
    /// The literal GetFullInfoList segment beats the {id} template, so this path is never parsed as
    /// an id.
    /// </summary>
    [HttpGet("GetFullInfoList")]
    public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationdataService.GetFullInfoListAsync(cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// PUT api/LocalizationData/StoreFullInfo comes here, while a PUT to api/LocalizationData alone
    /// goes to Put. The paths differ, so both actions can exist.
    /// </summary>
    [HttpPut("StoreFullInfo")]
    public async Task<IActionResult> StoreFullInfo([FromBody] LocalizationDataFullInfoIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _localizationdataService.StoreFullInfoAsync(model, cancellationToken);

        return Ok(response);
    }

}
