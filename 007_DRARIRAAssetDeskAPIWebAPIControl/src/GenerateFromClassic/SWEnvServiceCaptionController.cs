/*
 * Publishes CRUD-style endpoints under api/SWEnvServiceCaption for the authenticated callers
 * required by [Authorize]. Every action awaits one call on the injected
 * ISWEnvServiceCaptionService and returns its result unchanged inside Ok, so paging, storage and
 * deletion rules live in the service.
 */
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using System.Threading;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;




namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
	[Authorize]
	
    public class SWEnvServiceCaptionController : ControllerBase
    {
         private readonly ISWEnvServiceCaptionService  _swenvservicecaptionService;

        public SWEnvServiceCaptionController(ISWEnvServiceCaptionService  swenvservicecaptionService)
        {
            _swenvservicecaptionService = swenvservicecaptionService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // When the query string omits both values, the defaults apply: GET
                // api/SWEnvServiceCaption calls GetAsync(token, 0, -1).
                return Ok(await _swenvservicecaptionService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                return Ok(await _swenvservicecaptionService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvServiceCaptionIOModel model, CancellationToken cancellationToken)
        {
                // The JSON body is deserialized into SWEnvServiceCaptionIOModel; under
                // [ApiController], an unreadable body or failed validation produces a 400 before
                // this line runs.
                return Ok(await _swenvservicecaptionService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                // The route value is already a long here, so only numeric ids reach the service.
                return Ok(await _swenvservicecaptionService.DeleteAsync(id, cancellationToken));
        }

    }
}
