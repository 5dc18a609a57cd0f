/*
 * Handles HTTP list, get, put and delete for the records managed by
 * ISWEnvServiceServiceNameService at api/SWEnvServiceServiceName, with [Authorize] on the whole
 * controller. Each action is a single awaited pass-through to the service, with the request's
 * cancellation token attached and the result returned as a 200 response.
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
	
    public class SWEnvServiceServiceNameController : ControllerBase
    {
         private readonly ISWEnvServiceServiceNameService  _swenvserviceservicenameService;

        public SWEnvServiceServiceNameController(ISWEnvServiceServiceNameService  swenvserviceservicenameService)
        {
            _swenvserviceservicenameService = swenvserviceservicenameService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // The paging arguments are forwarded as received. A caller that sends no query
                // gets pageIndex 0 and pageSize -1, and the service interprets them.
                return Ok(await _swenvserviceservicenameService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // The id stays a string until long.Parse, so "12" works, while "12a" or a value
                // too large for a long throws out of the action.
                return Ok(await _swenvserviceservicenameService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvServiceServiceNameIOModel model, CancellationToken cancellationToken)
        {
                return Ok(await _swenvserviceservicenameService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                // A non-numeric id never gets here, because binding to long fails first and
                // [ApiController] replies 400.
                return Ok(await _swenvserviceservicenameService.DeleteAsync(id, cancellationToken));
        }

    }
}
