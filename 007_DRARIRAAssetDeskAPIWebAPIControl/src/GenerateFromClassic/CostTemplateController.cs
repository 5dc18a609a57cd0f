/*
 * Serves cost templates with read, store and delete endpoints only, each forwarding its bound
 * input and the request's cancellation token to the injected template service and returning the
 * service result with status 200. The class-level Authorize attribute requires an authenticated
 * caller on every endpoint.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CostTemplateController : ControllerBase
    {
        private readonly ICostTemplateService _costtemplateService;
        public CostTemplateController(ICostTemplateService costtemplateService)
        {
            _costtemplateService = costtemplateService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Paging values are passed unchecked, so omitting them gives the service 0 and -1.
            var response = await _costtemplateService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // "5" parses to 5, while a non-numeric id throws FormatException from this action.
            var response = await _costtemplateService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.CostTemplateIOModel model, CancellationToken cancellationToken)
        {
            var response = await _costtemplateService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // The id binds directly as long, so a malformed segment becomes a 400 by default
            // before the service is called.
            var response = await _costtemplateService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
