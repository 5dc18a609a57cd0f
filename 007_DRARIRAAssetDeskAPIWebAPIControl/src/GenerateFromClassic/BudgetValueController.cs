/*
 * Serves budget value records to authenticated callers under api/BudgetValue. Listing, single
 * lookup, store and delete each make one call to IBudgetValueService. The result is wrapped in a
 * 200 response with no shaping or checks of its own.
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
    public class BudgetValueController : ControllerBase
    {
        private readonly IBudgetValueService _budgetvalueService;

        public BudgetValueController(IBudgetValueService budgetvalueService)
        {
            _budgetvalueService = budgetvalueService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            // With no query string the service receives pageIndex 0 and pageSize -1.
            var response = await _budgetvalueService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // long.Parse runs inside the action, so an id like abc throws FormatException instead
            // of producing a binding error.
            var response = await _budgetvalueService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]BudgetValueIOModel model, CancellationToken cancellationToken)
        {
            var response = await _budgetvalueService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // Because id is a long parameter, [ApiController] returns 400 for a non-numeric id
            // before the service is called.
            var response = await _budgetvalueService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }
    }
}
