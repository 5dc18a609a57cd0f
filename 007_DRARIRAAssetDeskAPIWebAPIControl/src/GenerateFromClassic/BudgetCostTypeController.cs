/*
 * Serves budget cost type records to authenticated callers under api/BudgetCostType. GET lists
 * with paging or fetches one by id, PUT hands a body model to StoreAsync, and DELETE removes by
 * id. Every result from IBudgetCostTypeService is returned as-is with status 200.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class BudgetCostTypeController : ControllerBase
    {
        private readonly IBudgetCostTypeService _budgetcosttypeService;

        public BudgetCostTypeController(IBudgetCostTypeService budgetcosttypeService)
        {
            _budgetcosttypeService = budgetcosttypeService;
        }

        /// <summary>
        /// pageIndex 0 and pageSize -1 are the values used when the query omits them; the service
        /// interprets both.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            var response = await _budgetcosttypeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // The string id is turned into a long with long.Parse, which throws on non-numeric or
            // out-of-range text.
            var response = await _budgetcosttypeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]BudgetCostTypeIOModel model, CancellationToken cancellationToken)
        {
            var response = await _budgetcosttypeService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The framework binds id as long here, so an invalid value yields a 400 response instead
        /// of an exception.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            var response = await _budgetcosttypeService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }
    }
}
