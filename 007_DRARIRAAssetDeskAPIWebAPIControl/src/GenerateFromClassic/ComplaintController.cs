/*
 * Provides authenticated CRUD access to complaints at api/Complaint by delegating each action to
 * the injected IComplaintService. Reads support paging through query values, and writes go through
 * a single PUT that hands the body model to StoreAsync. Each service result, whatever it is, comes
 * back as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ComplaintController : ControllerBase
    {
        private readonly IComplaintService _complaintService;

        public ComplaintController(IComplaintService complaintService)
        {
            _complaintService = complaintService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var json = await _complaintService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var json = await _complaintService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ComplaintIOModel model, CancellationToken cancellationToken)
        {
            // Both inserting and updating go through this PUT, since the class has no POST action.
            // StoreAsync receives the model as bound, with no checks beyond the automatic
            // [ApiController] validation.
            var json = await _complaintService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            var json = await _complaintService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

    }
}
