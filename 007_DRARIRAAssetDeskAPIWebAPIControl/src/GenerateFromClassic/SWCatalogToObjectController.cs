/*
 * Exposes the records handled by ISWCatalogToObjectService over HTTP under api/SWCatalogToObject.
 * Each action turns route or query text into numbers, passes it with the request's cancellation
 * token to the injected service, and wraps the awaited result in a 200 response. Besides list,
 * fetch, store and delete, it offers lookups keyed by a connected node type and id, a list variant
 * with an expando flag, and a license quantity sum. The actions share no state beyond the injected
 * service.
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
    /// <summary>
    /// The [controller] token resolves to SWCatalogToObject, and [Authorize] makes every action
    /// below require an authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
	[Authorize]
	
    public class SWCatalogToObjectController : ControllerBase
    {
         private readonly ISWCatalogToObjectService  _swcatalogtoobjectService;

        /// <summary>
        /// The dependency injection container supplies the service; controllers are created per
        /// request, so this field lives for one request only.
        /// </summary>
        public SWCatalogToObjectController(ISWCatalogToObjectService  swcatalogtoobjectService)
        {
            _swcatalogtoobjectService = swcatalogtoobjectService;
		}
        

        [HttpGet]
        [Route("")]
        public async Task<IActionResult> Get( CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
                // pageIndex and pageSize come from the query string and pass through unchecked, so
                // the service alone decides what a pageSize of -1 yields.
                return Ok(await _swcatalogtoobjectService.GetAsync( cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        { 
                // id is bound as a string, so long.Parse throws for text such as "abc" or values
                // past long.MaxValue, and that exception leaves the action.
                return Ok(await _swcatalogtoobjectService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        [HttpPut]
        [Route("")]
        public async Task<IActionResult> Put([FromBody] SWCatalogToObjectIOModel model, CancellationToken cancellationToken)
        {
                return Ok(await _swcatalogtoobjectService.StoreAsync(model, cancellationToken));
        }
          

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
                // Here id is bound as a long, so a non-numeric segment fails model binding and
                // [ApiController] answers 400 before this line runs.
                return Ok(await _swcatalogtoobjectService.DeleteAsync(id, cancellationToken));
        }

        [HttpGet("GetSWById/{connectedNodeType}/{connectedNodeid}")]
        public async Task<IActionResult> GetSWById([FromRoute] string connectedNodeType, string connectedNodeid,
            CancellationToken cancellationToken)
        {
            // connectedNodeid has no [FromRoute], but [ApiController] binds it from the route
            // because its name matches the template; both Parse calls throw on non-numeric text.
            return Ok(await _swcatalogtoobjectService.GetSWByIdAsync(int.Parse(connectedNodeType),
                long.Parse(connectedNodeid), cancellationToken));
        }

        [HttpGet("GetSWListById/{connectedNodeType}/{connectedNodeid}")]
        public async Task<IActionResult> GetSWListByIdAsync([FromRoute] string connectedNodeType, string connectedNodeid,
            CancellationToken cancellationToken)
        {
            // false selects the plain list; the expando action below calls the same service method
            // with true.
            return Ok(await _swcatalogtoobjectService.GetSWListByIdAsync(int.Parse(connectedNodeType),
                long.Parse(connectedNodeid), false, cancellationToken));
        }

        [HttpGet("GetSWListExpandoById/{connectedNodeType}/{connectedNodeid}")]
        public async Task<IActionResult> GetSWListExpandoByIdAsync([FromRoute] string connectedNodeType, string connectedNodeid,
            CancellationToken cancellationToken)
        {
            return Ok(await _swcatalogtoobjectService.GetSWListByIdAsync(int.Parse(connectedNodeType),
                long.Parse(connectedNodeid), true, cancellationToken));
        }


        /// <summary>
        /// Has the same C# name as the expando action but a different parameter list, so it is a
        /// separate overload reached only through the GetSumLicQuantity/{swlicenseid} template.
        /// </summary>
        [HttpGet("GetSumLicQuantity/{swlicenseid}")]
        public async Task<IActionResult> GetSWListExpandoByIdAsync([FromRoute] string swlicenseid, 
            CancellationToken cancellationToken)
        {
            return Ok(await _swcatalogtoobjectService.GetSumLicQuantityAsync(long.Parse(swlicenseid), cancellationToken));
        }



    }
}
