/*
 * Serves budget records to authenticated callers under api/Budget: paged listing, lookup by id,
 * store via PUT and delete. Each is a direct pass-through to IBudgetService, whose result is
 * returned with status 200.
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
    public class BudgetController : ControllerBase
    {
        private readonly IBudgetService _budgetService;

        public BudgetController(IBudgetService budgetService)
        {
            _budgetService = budgetService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            // Omitted query values arrive as 0 and -1 and reach the service unchanged.
            var response = await _budgetService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // The route id is parsed here, so non-numeric text throws FormatException rather than
            // failing model binding.
            var response = await _budgetService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]BudgetIOModel model, CancellationToken cancellationToken)
        {
            var response = await _budgetService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // Unlike Get, id is bound as long, so [ApiController] rejects a bad value with 400
            // before this runs.
            var response = await _budgetService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }
    }
}
