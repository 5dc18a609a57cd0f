/*
 * Handles SWOSAdminGroupMember records for authenticated callers, passing each request to
 * ISWOSAdminGroupMemberService and returning its JsonResponse as 200 OK. Besides the list,
 * single-record, store and delete actions, it offers a lookup keyed by one asset id. State is
 * limited to the injected service.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWOSAdminGroupMemberController :ControllerBase
{
    private readonly ISWOSAdminGroupMemberService _swosadmingroupmemberService;
    public SWOSAdminGroupMemberController(ISWOSAdminGroupMemberService swosadmingroupmemberService)
    {
        _swosadmingroupmemberService = swosadmingroupmemberService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        JsonResponse response = await _swosadmingroupmemberService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // The string id is parsed with long.Parse, so bad text raises an exception inside the
        // action rather than a binding error.
        JsonResponse response = await _swosadmingroupmemberService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWOSAdminGroupMemberIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swosadmingroupmemberService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swosadmingroupmemberService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
    /// <summary>
    /// Its two segments keep this path apart from the single-segment {id} route. A request to
    /// api/SWOSAdminGroupMember/GetByAssetId/7 passes 7L to GetListByAssetIdAsync, and non-numeric
    /// text makes long.Parse throw.
    /// </summary>
    [HttpGet("GetByAssetId/{assetid}")]
    public async Task<IActionResult> GetByAssetId([FromRoute]string assetid, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swosadmingroupmemberService.GetListByAssetIdAsync(long.Parse(assetid),cancellationToken);
        return Ok(response);
    }
}
