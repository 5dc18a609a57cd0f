/*
 * Exposes card records through the injected service and adds two asset lookups that call the same
 * service method with different second arguments. Each action awaits one call and returns the
 * result as 200 OK. The Enums import is used only for the nameof expression.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;
/// <summary>
/// Every action requires authentication and is routed under api/HWCard.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize]
public class HWCardController : ControllerBase
{
    private readonly IHWCardService _hwcardService;
    public HWCardController(IHWCardService hwcardService)
    {
        _hwcardService = hwcardService;
    }
    // GET: api/HWCard/xx/xx
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _hwcardService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    // GET: api/HWCard/x
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // long.Parse throws on a malformed id before the service is reached.
        return Ok(await _hwcardService.GetByIdAsync(long.Parse(id),cancellationToken));
    }

    // PUT: api/HWCard
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] HWCardIOModel model, CancellationToken cancellationToken)
    {
        var response = await _hwcardService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    // DELETE: api/HWCard/x
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _hwcardService.DeleteAsync(id, cancellationToken));
    }

    // GET: api/HWCard/GetByAssetId/x
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
    {
        // Passing null as the second argument is the only thing that distinguishes this lookup
        // from GetAdapterTypeNETByAssetId below.
        return Ok(await _hwcardService.GetListByAssetIdAsync(long.Parse(assetid), null, cancellationToken));
    }

    // GET: api/HWCard/GetAdapterTypeNETByAssetId/x
    [HttpGet("GetAdapterTypeNETByAssetId/{assetid}")]
    public async Task<IActionResult> GetAdapterTypeNETByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
    {
        // nameof yields the member name as a compile-time string, so the service receives "NET";
        // renaming that enum member changes the string sent.
        return Ok(await _hwcardService.GetListByAssetIdAsync(long.Parse(assetid), nameof(HW_AdapterType.NET), cancellationToken));
    }

    
}
