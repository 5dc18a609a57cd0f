/*
 * Serves contract mobile records by binding each request, forwarding it with the request's
 * cancellation token to the injected mobile service, and returning the service result as a 200
 * response. Records can be fetched in pages, by their own id, or grouped under one contract id,
 * and are stored singly or in a batch. Every endpoint inherits the class-level Authorize
 * requirement for an authenticated caller.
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
    public class ContractMobileController : ControllerBase
    {
        private readonly IContractMobileService _contractmobileService;
        public ContractMobileController(IContractMobileService contractmobileService)
        {
            _contractmobileService = contractmobileService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // The defaults pageIndex 0 and pageSize -1 are forwarded as they are whenever the
            // query string omits them.
            var response = await _contractmobileService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // "9" parses to 9; any non-numeric id throws FormatException here instead of producing
            // a binding error.
            var response = await _contractmobileService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractMobileIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractmobileService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _contractmobileService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Route matching ignores case by default, so GetByContractID and getbycontractid reach
        /// this same action; the contract id is parsed with long.Parse as well.
        /// </summary>
        [HttpGet("GetByContractID/{contractid}")]
        public async Task<IActionResult> GetByContractID([FromRoute] string contractid, CancellationToken cancellationToken)
        {
            var response = await _contractmobileService.GetByContractIdAsync(long.Parse(contractid), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The PutAsList route separates this batch Put from the single-record one, and the list
        /// argument selects the list overload of StoreAsync.
        /// </summary>
        [HttpPut("PutAsList")]
        public async Task<IActionResult> Put([FromBody] List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractMobileIOModel> lstModel, CancellationToken cancellationToken)
        {
            var response = await _contractmobileService.StoreAsync(lstModel, cancellationToken);
            return Ok(response);
        }
    }
}
