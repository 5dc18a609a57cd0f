/*
 * Routes api/SWEnvServicePathName requests to the injected ISWEnvServicePathNameService for
 * listing, single lookup, store and delete, and rejects unauthenticated callers. The controller
 * holds no logic of its own. It converts inputs, hands over the cancellation token and wraps the
 * service result in a 200 response.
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
	
    public class SWEnvServicePathNameController : ControllerBase
    {
         private readonly ISWEnvServicePathNameService  _swenvservicepathnameService;

        public SWEnvServicePathNameController(ISWEnvServicePathNameService  swenvservicepathnameService)
        {
            _swenvservicepathnameService = swenvservicepathnameService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // pageIndex defaults to 0 and pageSize to -1. A request such as
                // ?pageIndex=2&pageSize=10 passes 2 and 10 on without any range check.
                return Ok(await _swenvservicepathnameService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // GET api/SWEnvServicePathName/42 becomes long 42; a segment such as "x" throws
                // from long.Parse instead of failing model binding.
                return Ok(await _swenvservicepathnameService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvServicePathNameIOModel model, CancellationToken cancellationToken)
        {
                // The PUT body binds to SWEnvServicePathNameIOModel, and whatever StoreAsync
                // returns is sent back as the response body.
                return Ok(await _swenvservicepathnameService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                return Ok(await _swenvservicepathnameService.DeleteAsync(id, cancellationToken));
        }

    }
}
