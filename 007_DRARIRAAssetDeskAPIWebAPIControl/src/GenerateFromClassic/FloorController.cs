/*
 * Passes floor requests under api/Floor to IFloorService and returns every service result with 200
 * OK, for authenticated callers only. Plain paging, lookup, store and delete sit beside a
 * full-info group that reads one floor or a list and stores a FloorFullInfoIOModel. There is also
 * a select list. No action inspects the response or keeps state, so validation and error
 * signalling beyond model binding come from the service. Literal route segments take precedence
 * over "{id}", so the named GET routes never fall into Get by id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class FloorController : ControllerBase
    {
        private readonly IFloorService _floorService;

        public FloorController(IFloorService floorService)
        {
            _floorService = floorService;
        }

        /// <summary>
        /// Defaults of page 0 and size -1 apply when the caller gives no paging values.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(
            CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0,
            [FromQuery] int pageSize = -1)
        {
            var response = await _floorService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The route id is text until long.Parse converts it here, and a non-numeric value
            // throws.
            var response = await _floorService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]  FloorIOModel model, CancellationToken cancellationToken)
        {
            var response = await _floorService.StoreAsync(model, cancellationToken);

            return Ok(response);
        }

        /// <summary>
        /// Binding the id as long means bad input ends in a 400 from [ApiController], not in an
        /// exception.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _floorService.DeleteAsync(id, cancellationToken);

            return Ok(response);
        }

        #region Full/Special Operations

        /// <summary>
        /// The method is named like the list action below, but it returns full info for one floor,
        /// and its "GetFullInfo/" prefix separates it from "{id}".
        /// </summary>
        [HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfoList([FromRoute] string id, CancellationToken cancellationToken)
        {
            var response = await _floorService.GetFullInfoByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            // The list is requested without any id from the caller, so which floors are returned
            // is decided inside the service.
            var response = await _floorService.GetFullInfoListByUserAdminIDAsync(cancellationToken);

            return Ok(response);
        }

        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] FloorFullInfoIOModel model, CancellationToken cancellationToken)
        {
            // StoreAsync receives only BaseInfo from the full-info model, the same call Put makes
            // with a FloorIOModel.
            var response = await _floorService.StoreAsync(model.BaseInfo, cancellationToken);

            return Ok(response);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // Reached through the literal "GetSelectList" segment, so it does not collide with the
            // "{id}" route.
            var response = await _floorService.GetSelectListAsync(cancellationToken);

            return Ok(response);
        }

        #endregion
    }
}
