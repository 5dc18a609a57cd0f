/*
 * Maps authenticated HTTP verbs at api/ADLoaderSettingsProfile onto the injected service. GET
 * lists a page or fetches one record, PUT stores the posted model, and DELETE passes an id to
 * DeleteAsync, each returning the service result in Ok.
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
    public class ADLoaderSettingsProfileController : ControllerBase
    {
        /// <summary>
        /// The field is set once from dependency injection and, being readonly, is never
        /// reassigned.
        /// </summary>
        private readonly IADLoaderSettingsProfileService _adloadersettingsprofileService;
        public ADLoaderSettingsProfileController(IADLoaderSettingsProfileService adloadersettingsprofileService)
        {
            _adloadersettingsprofileService = adloadersettingsprofileService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Query values reach GetAsync as given: ?pageIndex=2&pageSize=25 passes 2 and 25.
            // Negative values are not checked here.
            var res = await _adloadersettingsprofileService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens after model binding, so a bad id surfaces as an exception from
            // long.Parse rather than as a 400 validation response.
            var res = await _adloadersettingsprofileService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderSettingsProfileIOModel model, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsprofileService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsprofileService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
