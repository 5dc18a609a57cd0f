/*
 * Serves contract payment plans by sending each bound request and the request's cancellation token
 * to the injected payment plan service and returning whatever it produces with status 200. Plans
 * are read page by page, by plan id, or as the set that belongs to one contract, and they are
 * written individually or as a list. The Authorize attribute on the class means no endpoint
 * answers an unauthenticated caller.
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
    public class ContractPaymentPlanController : ControllerBase
    {
        private readonly IContractPaymentPlanService _contractpaymentplanService;
        public ContractPaymentPlanController(IContractPaymentPlanService contractpaymentplanService)
        {
            _contractpaymentplanService = contractpaymentplanService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Neither paging value is validated here, and omitting both sends 0 and -1 to the
            // service.
            var response = await _contractpaymentplanService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The text id is parsed before the call: "100" reaches the service as 100, while "1e2"
            // throws FormatException because long.Parse accepts integer digits only.
            var response = await _contractpaymentplanService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractPaymentPlanIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractpaymentplanService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Because id binds as long here, a bad segment ends in a model-state 400 by default
            // instead of an exception.
            var response = await _contractpaymentplanService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetByContractId/{contractid}")]
        public async Task<IActionResult> GetByContractId([FromRoute] string contractid, CancellationToken cancellationToken)
        {
            // The contract id selects every plan the service associates with that contract, and it
            // is parsed with long.Parse, so it fails the same way on non-numeric text.
            var response = await _contractpaymentplanService.GetByContractIdAsync(long.Parse(contractid), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Routed to PutAsList so it does not clash with the single Put; the list argument makes
        /// the compiler call the list overload of StoreAsync.
        /// </summary>
        [HttpPut("PutAsList")]
        public async Task<IActionResult> Put([FromBody] List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractPaymentPlanIOModel> lstModel, CancellationToken cancellationToken)
        {
            var response = await _contractpaymentplanService.StoreAsync(lstModel, cancellationToken);
            return Ok(response);
        }
    }
}
