/*
 * Provides HTTP access to license groups at api/LicenseGroup through list, get by id, store and
 * delete actions. Each is delegated in one call to ILicenseGroupService, and the JsonResponse is
 * returned under Ok. The actions keep no state besides the injected service.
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
public class LicenseGroupController : ControllerBase
{
    private readonly ILicenseGroupService _licensegroupService;

    public LicenseGroupController(ILicenseGroupService licensegroupService)
    {
        _licensegroupService = licensegroupService;
    }

    /// <summary>
    /// A negative pageSize is not rejected here, and -1 is what GetAsync receives when the caller
    /// omits it.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        JsonResponse response = await _licensegroupService.GetAsync(cancellationToken, pageIndex, pageSize);

        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
    {
        JsonResponse response = await _licensegroupService.GetByIdAsync(Int64.Parse(id), cancellationToken);

        return Ok(response);
    }

    /// <summary>
    /// With [ApiController], a missing or malformed JSON body yields 400 and StoreAsync is not
    /// called.
    /// </summary>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] LicenseGroupIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response = await _licensegroupService.StoreAsync(model, cancellationToken);

        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        // The long id reaches DeleteAsync with no range check, so 0 or negative values are passed
        // on.
        JsonResponse response = await _licensegroupService.DeleteAsync(id, cancellationToken);

        return Ok(response);
    }

}
