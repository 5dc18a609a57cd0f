/*
 * Exposes article deliverer records at api/ArticleDeliverer through list, get-by-id, PUT store and
 * delete actions. Each action delegates straight to the injected service and returns its
 * JsonResponse with status 200. The controller adds no checks or state of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ArticleDelivererController : ControllerBase
{
private readonly IArticleDelivererService _articledelivererService;
public ArticleDelivererController(IArticleDelivererService articledelivererService)
{
_articledelivererService = articledelivererService;
}

[HttpGet]
public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
{
JsonResponse data = await _articledelivererService.GetAsync(cancellationToken, pageIndex, pageSize);
return Ok(data);
}

[HttpGet("{id}")]
public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
{
JsonResponse data = await _articledelivererService.GetByIdAsync(Int64.Parse(id), cancellationToken);
return Ok(data);
}

[HttpPut]
public async Task<IActionResult> Put([FromBody] ArticleDelivererIOModel model, CancellationToken cancellationToken)
{
JsonResponse data = await _articledelivererService.StoreAsync(model, cancellationToken);
return Ok(data);
}

[HttpDelete("{id}")]
public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
{
// Delete binds id as Int64 directly, unlike the by-id Get. A non-numeric segment fails model
// binding, and ApiController answers 400 without calling DeleteAsync.
JsonResponse data = await _articledelivererService.DeleteAsync(id, cancellationToken);
return Ok(data);
}
}
