/*
 * Serves cost centers through the injected cost center service: each action binds its input,
 * forwards it with the request's cancellation token, and answers with the service result under
 * status 200. Besides the paged and by-id reads, it offers a full-information list and a select
 * list that the service builds, plus two write routes. The class-level Authorize attribute
 * requires authentication for every endpoint.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CostCenterController : ControllerBase
    {
        private readonly ICostCenterService _costcenterService;
        public CostCenterController(ICostCenterService costcenterService)
        {
            _costcenterService = costcenterService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // A call without query parameters hands the service pageIndex 0 and pageSize -1, and
            // the controller checks neither value.
            var response = await _costcenterService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns "3" into 3 but throws FormatException for non-numeric text and
            // OverflowException for values past long's range.
            var response = await _costcenterService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.CostCenterIOModel model, CancellationToken cancellationToken)
        {
            var response = await _costcenterService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _costcenterService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// GetFullInfoList is a literal segment, so routing prefers it over the {id} template and
        /// this action is reached rather than Get with a text id.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            var response = await _costcenterService.GetFullInfoListByUserAdminIDAsync(cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Calls the same StoreAsync with the same model type as Put, so the two routes differ only
        /// in URL and currently store identically.
        /// </summary>
        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.CostCenterIOModel model, CancellationToken cancellationToken)
        {
            var response = await _costcenterService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // Takes no input beyond the cancellation token and returns whatever list the service
            // assembles.
            var response = await _costcenterService.GetSelectListAsync(cancellationToken);
            return Ok(response);
        }

    }
}
