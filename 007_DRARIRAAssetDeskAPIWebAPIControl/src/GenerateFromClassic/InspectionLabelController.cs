/*
 * Routes authenticated requests under api/InspectionLabel to IInspectionLabelService through four
 * endpoints for paging, lookup by id, storing and deleting. Each action is one awaited service
 * call carrying the request's cancellation token, and its result is passed to Ok unchanged.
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
    public class InspectionLabelController : ControllerBase
    {
        private readonly IInspectionLabelService _inspectionlabelService;

        public InspectionLabelController(IInspectionLabelService inspectionlabelService)
        {
            _inspectionlabelService = inspectionlabelService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var response = await _inspectionlabelService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws on any text that is not a whole number within long's range.
            var response = await _inspectionlabelService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] InspectionLabelIOModel model, CancellationToken cancellationToken)
        {
            // The body is deserialized into InspectionLabelIOModel, and under ApiController an
            // unreadable body or failed model validation returns 400 before StoreAsync runs. PUT
            // is the only route that sends a model to the service.
            var response = await _inspectionlabelService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _inspectionlabelService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }
    }
}
