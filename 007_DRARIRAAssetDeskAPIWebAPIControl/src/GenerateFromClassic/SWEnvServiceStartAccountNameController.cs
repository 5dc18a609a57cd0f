/*
 * Maps api/SWEnvServiceStartAccountName onto the injected ISWEnvServiceStartAccountNameService so
 * that authenticated clients can page through records, fetch one, store one or delete one. The
 * controller does only input conversion and response wrapping. Each call's outcome and each rule
 * are decided by the service, and the request's cancellation token reaches it unchanged.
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
	
    public class SWEnvServiceStartAccountNameController : ControllerBase
    {
         private readonly ISWEnvServiceStartAccountNameService  _swenvservicestartaccountnameService;

        public SWEnvServiceStartAccountNameController(ISWEnvServiceStartAccountNameService  swenvservicestartaccountnameService)
        {
            _swenvservicestartaccountnameService = swenvservicestartaccountnameService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // Defaults apply per parameter, so ?pageIndex=3 alone results in GetAsync(token,
                // 3, -1).
                return Ok(await _swenvservicestartaccountnameService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // Parsing happens inside the action, so a bad id surfaces as a thrown exception,
                // not as a model-binding 400 as it does for Delete.
                return Ok(await _swenvservicestartaccountnameService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvServiceStartAccountNameIOModel model, CancellationToken cancellationToken)
        {
                // The stored result returned by the service becomes the response body of this PUT.
                return Ok(await _swenvservicestartaccountnameService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                return Ok(await _swenvservicestartaccountnameService.DeleteAsync(id, cancellationToken));
        }

    }
}
