/*
 * Serves contract assignments at api/ContractAssignment to authenticated callers through
 * IContractAssignmentService. Apart from the usual paged read, single read, PUT and delete, two
 * routes look up assignments by a reference type and a contract id, and both land in the same
 * service method. PutAsList sends an update model to a separate bulk-store method.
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
    public class ContractAssignmentController : ControllerBase
    {
        private readonly IContractAssignmentService _contractassignmentService;

        public ContractAssignmentController(IContractAssignmentService contractassignmentService)
        {
            _contractassignmentService = contractassignmentService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var json = await _contractassignmentService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var json = await _contractassignmentService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ContractAssignmentIOModel model, CancellationToken cancellationToken)
        {
            var json = await _contractassignmentService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            var json = await _contractassignmentService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

        [HttpGet("GetByAssignRefTypeAndContractID/{assignRefType}/{contractid}")]
        public async Task<IActionResult> GetByAssignRefTypeAndContractID([FromRoute] string assignRefType, [FromRoute] string contractid, CancellationToken cancellationToken)
        {
            // assignRefType is parsed as an int and cast to TypeOfContractAssignRefType. The cast
            // accepts any int, including one that matches no declared member, so a path such as
            // /5/42 passes (TypeOfContractAssignRefType)5 and 42L. The third argument, true, is
            // the only difference from the select-list route.
            var json = await _contractassignmentService.GetByAssignRefTypeAndContractIDAsync((Core.Enums.TypeOfContractAssignRefType)int.Parse(assignRefType), long.Parse(contractid), true, cancellationToken);
            return Ok(json);
        }

        [HttpGet("GetSelectListByAssignRefTypeAndContractID/{assignRefType}/{contractid}")]
        public async Task<IActionResult> GetSelectListByAssignRefTypeAndContractID([FromRoute] string assignRefType, [FromRoute] string contractid, CancellationToken cancellationToken)
        {
            // Identical to GetByAssignRefTypeAndContractID, except that it passes false as the
            // third argument to the service.
            var json = await _contractassignmentService.GetByAssignRefTypeAndContractIDAsync((Core.Enums.TypeOfContractAssignRefType)int.Parse(assignRefType), long.Parse(contractid), false, cancellationToken);
            return Ok(json);
        }

        [HttpPut("PutAsList")]
        public async Task<IActionResult> PutAsList([FromBody] ContractAssignmentUpdateModel model, CancellationToken cancellationToken)
        {
            // Unlike ContractAppointment's PutAsList, this takes a single
            // ContractAssignmentUpdateModel rather than a list of IO models, and hands it to
            // PutAsListAsync instead of StoreAsync.
            var json = await _contractassignmentService.PutAsListAsync(model, cancellationToken);
            return Ok(json);
        }
    }
}
