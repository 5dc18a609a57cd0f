/*
 * Serves contract memos by forwarding each bound request and the request's cancellation token to
 * the injected memo service, then returning its result with status 200. Memos can be read in
 * pages, by their own id, or by the id of the contract they belong to, and can be stored one at a
 * time or as a list. The class-level Authorize attribute requires an authenticated caller on every
 * endpoint.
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
    public class ContractMemoController : ControllerBase
    {
        private readonly IContractMemoService _contractmemoService;
        public ContractMemoController(IContractMemoService contractmemoService)
        {
            _contractmemoService = contractmemoService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var response = await _contractmemoService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens here rather than in model binding, so "15" becomes 15, but text that
            // is not a number throws FormatException out of the action.
            var response = await _contractmemoService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractMemoIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractmemoService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _contractmemoService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Memos are selected by their parent contract's id, parsed the same way as the
        /// single-record id, so a non-numeric contract id throws before the service is called.
        /// </summary>
        [HttpGet("GetByContractId/{contractid}")]
        public async Task<IActionResult> GetByContractId([FromRoute] string contractid, CancellationToken cancellationToken)
        {
            var response = await _contractmemoService.GetByContractIdAsync(long.Parse(contractid), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Shares the name Put with the single-record action and is told apart only by the
        /// PutAsList route; overload resolution then picks the list version of StoreAsync, and an
        /// empty list is passed on unchanged.
        /// </summary>
        [HttpPut("PutAsList")]
        public async Task<IActionResult> Put([FromBody] List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractMemoIOModel> lstModel, CancellationToken cancellationToken)
        {
            var response = await _contractmemoService.StoreAsync(lstModel, cancellationToken);
            return Ok(response);
        }
    }
}
