/*
 * Serves list, fetch-by-id, store and delete for the records handled by ISWCategoryService under
 * api/SWCategory, and every action requires an authenticated caller. Each action forwards its
 * inputs and the request's cancellation token to the injected service and returns the awaited
 * result with a 200 status.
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
	
    public class SWCategoryController : ControllerBase
    {
         private readonly ISWCategoryService  _swcategoryService;

        public SWCategoryController(ISWCategoryService  swcategoryService)
        {
            _swcategoryService = swcategoryService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // The cancellation token is bound to the request's abort signal, so a client that
                // disconnects can cancel the service call; the paging values pass through
                // unchecked.
                return Ok(await _swcategoryService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // long.Parse throws on non-numeric or out-of-range text. Delete is different,
                // because its long route value is checked by model binding instead.
                return Ok(await _swcategoryService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWCategoryIOModel model, CancellationToken cancellationToken)
        {
                return Ok(await _swcategoryService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                return Ok(await _swcategoryService.DeleteAsync(id, cancellationToken));
        }

    }
}
