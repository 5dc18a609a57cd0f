/*
 * Puts the ISWEnvServiceServiceTypeService operations behind authenticated HTTP routes at
 * api/SWEnvServiceServiceType: a paged list, a lookup by numeric id, a store from a JSON body and
 * a delete by id. Every action awaits one service call, passes along the request's abort token and
 * returns the result with Ok.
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
	
    public class SWEnvServiceServiceTypeController : ControllerBase
    {
         private readonly ISWEnvServiceServiceTypeService  _swenvserviceservicetypeService;

        public SWEnvServiceServiceTypeController(ISWEnvServiceServiceTypeService  swenvserviceservicetypeService)
        {
            _swenvserviceservicetypeService = swenvserviceservicetypeService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // With no query string this becomes GetAsync(token, 0, -1); any integers the
                // caller sends are forwarded unchanged.
                return Ok(await _swenvserviceservicetypeService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // long.Parse is the only validation of the id, so malformed or overflowing text
                // throws here rather than producing a 400.
                return Ok(await _swenvserviceservicetypeService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvServiceServiceTypeIOModel model, CancellationToken cancellationToken)
        {
                // Model binding fills SWEnvServiceServiceTypeIOModel from the body, and
                // [ApiController] returns 400 on an invalid model before StoreAsync is reached.
                return Ok(await _swenvserviceservicetypeService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                return Ok(await _swenvserviceservicetypeService.DeleteAsync(id, cancellationToken));
        }

    }
}
