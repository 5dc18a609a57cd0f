/*
 * Exposes contract records over HTTP by handing each request to the injected contract service and
 * returning the service's result as the body of a 200 response. Each action binds its input,
 * forwards it together with the request's cancellation token, and wraps whatever comes back, so
 * paging rules, lookups and persistence are all decided behind IContractService. The class-level
 * Authorize attribute makes every endpoint require an authenticated caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ContractController : ControllerBase
    {
        private readonly IContractService _contractService;
        public ContractController(IContractService contractService)
        {
            _contractService = contractService;
        }

        /// <summary>
        /// Both paging values go to the service unchecked, so a request with no query string passes
        /// pageIndex 0 and pageSize -1.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var response = await _contractService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id arrives as text and is parsed here: "42" becomes 42, "abc" throws
            // FormatException, and a number past long's range throws OverflowException, with
            // neither caught in this controller.
            var response = await _contractService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _contractService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        [HttpPost("contract-by-reftype")]
        public async Task<IActionResult> GetContractByRefType([FromBody] ContractSqlParamsIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractService.GetByRefTypeAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The body maps each filter name to a TypeCode paired with a value, and the dictionary
        /// reaches the service without inspection.
        /// </summary>
        [HttpPost("GetFullInfoListByFilter")]
        public async Task<IActionResult> GetFullInfoList([FromBody] Dictionary<string, KeyValuePair<System.TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            var response = await _contractService.GetFullInfoListByUserAdminIDAsync(rtFilter, cancellationToken);
            return Ok(response);
        }

    }
}
