/*
 * Connects api/SemaphoreAbstract routes to ISemaphoreAbstractService: list, fetch by id, store and
 * delete each make a single awaited service call and return its value with Ok. Authentication is
 * enforced by the class-level attribute, and everything else is left to the service.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SemaphoreAbstractController : ControllerBase {
		/// <summary>
		/// Set once by the constructor from the DI container and shared by all actions of this
		/// instance.
		/// </summary>
		private readonly ISemaphoreAbstractService _semaphoreabstractService;


		public SemaphoreAbstractController(ISemaphoreAbstractService semaphoreabstractService)
        {
			_semaphoreabstractService = semaphoreabstractService;
		}
    
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _semaphoreabstractService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			// Overflow or non-digit input makes long.Parse throw, which ends the request before
			// the service is called.
			var ret = await _semaphoreabstractService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SemaphoreAbstractIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _semaphoreabstractService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _semaphoreabstractService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
