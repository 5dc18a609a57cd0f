/*
 * Handles contract appointments at api/ContractAppointment for authenticated users, forwarding
 * each call to IContractAppointmentService and wrapping its result in 200 OK. Along with
 * single-record CRUD, it lets callers read the appointments of one contract and store a whole list
 * in one PUT.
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
    public class ContractAppointmentController : ControllerBase
    {
        private readonly IContractAppointmentService _contractappointmentService;

        public ContractAppointmentController(IContractAppointmentService contractappointmentService)
        {
            _contractappointmentService = contractappointmentService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var json = await _contractappointmentService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var json = await _contractappointmentService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ContractAppointmentIOModel model, CancellationToken cancellationToken)
        {
            var json = await _contractappointmentService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            var json = await _contractappointmentService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

        [HttpGet("GetByContractId/{contractid}")]
        public async Task<IActionResult> GetByContractId([FromRoute] string contractid, CancellationToken cancellationToken)
        {
            // contractid is parsed with long.Parse, so a value like "42" becomes 42L, while "abc"
            // throws FormatException inside the action.
            var json = await _contractappointmentService.GetByContractIdAsync(long.Parse(contractid), cancellationToken);
            return Ok(json);
        }

        /// <summary>
        /// This overload shares the C# name Put with the single-model action. The distinct
        /// PutAsList route keeps the two PUT endpoints apart, so a list must be sent to
        /// api/ContractAppointment/PutAsList.
        /// </summary>
        [HttpPut("PutAsList")]
        public async Task<IActionResult> Put([FromBody] List<ContractAppointmentIOModel> lstModel, CancellationToken cancellationToken)
        {
            // StoreAsync is called with a List, so overload resolution picks the service's list
            // version; an empty JSON array still reaches it.
            var json = await _contractappointmentService.StoreAsync(lstModel, cancellationToken);

            return Ok(json);
        }
    }
}
