/*
 * Routes authenticated requests under api/InspectionMethod to IInspectionMethodService through
 * four endpoints for paging, lookup by id, storing and deleting. The controller keeps only the
 * injected service. It forwards each request's bound values with its cancellation token and passes
 * the awaited result to Ok.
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
    public class InspectionMethodController : ControllerBase
    {
        private readonly IInspectionMethodService _inspectionmethodService;

        public InspectionMethodController(IInspectionMethodService inspectionmethodService)
        {
            _inspectionmethodService = inspectionmethodService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Calling GET api/InspectionMethod with no query sends pageIndex 0 and pageSize -1,
            // and what -1 selects is decided by the service.
            var response = await _inspectionmethodService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var response = await _inspectionmethodService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] InspectionMethodIOModel model, CancellationToken cancellationToken)
        {
            var response = await _inspectionmethodService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Because id is a long, a route such as api/InspectionMethod/abc fails binding and
            // gets 400 without calling DeleteAsync.
            var response = await _inspectionmethodService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }
    }
}
