/*
 * Exposes location records over HTTP under api/Location. Each action passes its route, query or
 * body values and the request's cancellation token to ILocationService, then wraps the returned
 * value in Ok. The controller keeps no state apart from the injected service, so its actions can
 * be called in any order. String ids are parsed to long inside the action, while Delete has its id
 * bound as a long.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class LocationController : ControllerBase
    {
        private readonly ILocationService _locationService;
        public LocationController(ILocationService locationService)
        {
            _locationService = locationService;
        }

        /// <summary>
        /// When the query string leaves them out, pageIndex 0 and pageSize -1 are passed on
        /// unchanged; the service decides what -1 means.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _locationService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns "42" into 42, but it throws FormatException for text such as "abc"
            // and OverflowException beyond the long range, and this action does not catch either.
            var result = await _locationService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] LocationIOModel model, CancellationToken cancellationToken)
        {
            var result = await _locationService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// A non-numeric id fails model binding here, so ApiController returns 400 before the
        /// service is called.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _locationService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }

        [HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfoList([FromRoute] string id, CancellationToken cancellationToken)
        {
            var result = await _locationService.GetFullInfoByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            var result = await _locationService.GetFullInfoListByUserAdminIDAsync(cancellationToken);

            return Ok(result);
        }

        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] LocationFullInfoIOModel location, CancellationToken cancellationToken)
        {
            var result = await _locationService.StoreFullInfoByIdAsync(location, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// A literal segment outranks the {id} template, so GET api/Location/GetSelectList reaches
        /// this action and not the lookup by id.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var result = await _locationService.GetSelectListAsync(cancellationToken);

            return Ok(result);
        }
    }
}
