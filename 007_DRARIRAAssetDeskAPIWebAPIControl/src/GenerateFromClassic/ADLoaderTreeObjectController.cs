/*
 * Routes authenticated requests at api/ADLoaderTreeObject to the injected service, one awaited
 * call per action, and returns each result unchanged inside Ok.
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
    public class ADLoaderTreeObjectController : ControllerBase
    {
        private readonly IADLoaderTreeObjectService _adloadertreeobjectService;
        public ADLoaderTreeObjectController(IADLoaderTreeObjectService adloadertreeobjectService)
        {
            _adloadertreeobjectService = adloadertreeobjectService;
        }

        /// <summary>
        /// Both paging values are optional. Omitting them sends 0 and -1 to GetAsync, and the
        /// controller applies no limit of its own.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adloadertreeobjectService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Route text such as 42 becomes 42L. Text outside long's range, such as
            // 99999999999999999999, makes long.Parse throw OverflowException.
            var res = await _adloadertreeobjectService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        /// <summary>
        /// The body must bind to the model type. Malformed JSON or failed validation gets a 400
        /// from ApiController before StoreAsync runs.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderTreeObjectIOModel model, CancellationToken cancellationToken)
        {
            var res = await _adloadertreeobjectService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloadertreeobjectService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
