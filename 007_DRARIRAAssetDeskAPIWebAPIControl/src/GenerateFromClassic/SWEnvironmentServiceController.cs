/*
 * Exposes api/SWEnvironmentService to authenticated callers, forwarding each request to the
 * injected ISWEnvironmentServiceService. Besides the same paged list, fetch by id, store and
 * delete found on the sibling controllers, it adds a lookup of records by asset id. Each action
 * converts its route or query input, passes the request's cancellation token, and returns the
 * awaited service result in a 200 response.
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
	
    public class SWEnvironmentServiceController : ControllerBase
    {
         private readonly ISWEnvironmentServiceService  _swenvironmentserviceService;

        public SWEnvironmentServiceController(ISWEnvironmentServiceService swenvironmentserviceService)
        {
            _swenvironmentserviceService = swenvironmentserviceService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // The query values default to 0 and -1 and reach GetAsync unchecked.
                return Ok(await _swenvironmentserviceService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // long.Parse throws for non-numeric or overflowing ids, and the exception
                // propagates out of the action.
                return Ok(await _swenvironmentserviceService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWEnvironmentServiceIOModel model, CancellationToken cancellationToken)
        {
                // The body binds to SWEnvironmentServiceIOModel; [ApiController] rejects an
                // invalid model with a 400 before StoreAsync is called.
                return Ok(await _swenvironmentserviceService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                return Ok(await _swenvironmentserviceService.DeleteAsync(id, cancellationToken));
        }

        /// <summary>
        /// This two-segment template cannot collide with the one-segment {id} route. GetByAssetId/7
        /// calls GetListByAssetIdAsync(7, token), while a non-numeric assetid makes long.Parse
        /// throw.
        /// </summary>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            return Ok(await _swenvironmentserviceService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken));
        }



    }
}
