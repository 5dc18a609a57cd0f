/*
 * Serves contract groups by passing each bound request, along with the request's cancellation
 * token, to the injected group service and answering with its result under status 200. Besides
 * paged listing, lookup by id, storing and deleting, two parameterless reads return lists that the
 * service builds. The class-level Authorize attribute puts every endpoint behind an authenticated
 * caller.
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
    public class ContractGroupController : ControllerBase
    {
        private readonly IContractGroupService _contractgroupService;
        public ContractGroupController(IContractGroupService contractgroupService)
        {
            _contractgroupService = contractgroupService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // With no query string the service receives pageIndex 0 and pageSize -1, since neither
            // value is range-checked here.
            var response = await _contractgroupService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is text until long.Parse runs, so "7" yields 7 while non-numeric text throws
            // FormatException from inside this action.
            var response = await _contractgroupService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractGroupIOModel model, CancellationToken cancellationToken)
        {
            var response = await _contractgroupService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Here the id binds straight to long, so a non-numeric segment fails model binding
            // before the action runs, and ApiController turns that into a 400 response by default.
            var response = await _contractgroupService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Routing ranks literal segments above parameters, so GET
        /// api/ContractGroup/GetFullInfoList reaches this action and not Get with id
        /// "GetFullInfoList".
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            var response = await _contractgroupService.GetFullInfoListByUserAdminIDAsync(cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var response = await _contractgroupService.GetSelectListAsync(cancellationToken);
            return Ok(response);
        }

    }
}
