/*
 * Serves articles at api/Article with the list, by-id, store and delete actions used by its
 * sibling controllers. It adds GetSelectList, which takes no paging arguments and returns whatever
 * the service builds. Every action delegates to the injected service and wraps its JsonResponse in
 * a 200 result.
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
public class ArticleController : ControllerBase
{
private readonly IArticleService _articleService;
public ArticleController(IArticleService articleService)
{
_articleService = articleService;
}

[HttpGet]
public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
{
JsonResponse data = await _articleService.GetAsync(cancellationToken, pageIndex, pageSize);
return Ok(data);
}

[HttpGet("{id}")]
public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
{
JsonResponse data = await _articleService.GetByIdAsync(Int64.Parse(id), cancellationToken);
return Ok(data);
}

[HttpPut]
public async Task<IActionResult> Put([FromBody] ArticleIOModel model, CancellationToken cancellationToken)
{
JsonResponse data = await _articleService.StoreAsync(model, cancellationToken);
return Ok(data);
}

[HttpDelete("{id}")]
public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
{
JsonResponse data = await _articleService.DeleteAsync(id, cancellationToken);
return Ok(data);
}
[HttpGet("GetSelectList")]
public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
{
    JsonResponse data = await _articleService.GetSelectListAsync(cancellationToken);
    return Ok(data);
}
}
