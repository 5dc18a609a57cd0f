/*
 * Serves api/ADManagerSet to authenticated callers and returns each awaited service result through
 * Ok. Unlike the other controllers, its PUT accepts a JSON array of models and stores the whole
 * list through a single StoreAsync call.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADManagerSetController : ControllerBase
    {
        private readonly IADManagerSetService _admanagersetService;
        public ADManagerSetController(IADManagerSetService admanagersetService)
        {
            _admanagersetService = admanagersetService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
          
            // The service call is awaited inside Ok, so the response is built only after GetAsync
            // finishes.
            return Ok(await _admanagersetService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {


            // long.Parse throws on non-numeric or out-of-range text, and this action has no
            // handler for it.
            return Ok(await _admanagersetService.GetByIdAsync(long.Parse(id), cancellationToken));
        }

        /// <summary>
        /// An empty JSON array [] still binds to an empty list and is passed to StoreAsync as is.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] List<ADManagerSetIOModel> lstModel, CancellationToken cancellationToken)
        {
            
            return Ok(await _admanagersetService.StoreAsync(lstModel, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
           

            

            return Ok( await _admanagersetService.DeleteAsync(id, cancellationToken));
        }
    }
}
