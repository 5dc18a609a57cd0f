/*
 * Maps the api/SaleTax routes onto ISaleTaxService. Every action passes its inputs straight to one
 * service call and returns the result with Ok, so any validation or persistence happens in the
 * service.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SaleTaxController : ControllerBase {
		private readonly ISaleTaxService _saletaxService;


		public SaleTaxController(ISaleTaxService saletaxService)
        {
			_saletaxService = saletaxService;
		}
    
        /// <summary>
        /// When the query omits them, pageIndex is 0 and pageSize is -1; both reach GetAsync
        /// unchanged and their meaning is up to the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var ret = await _saletaxService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(ret);
        }

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken) {
			var ret = await _saletaxService.GetByIdAsync(long.Parse(id), cancellationToken);
			return Ok(ret);
		}

		[HttpPut]
        public async Task<IActionResult> Put([FromBody] SaleTaxIOModel model, CancellationToken cancellationToken)
        {
			var ret = await _saletaxService.StoreAsync(model, cancellationToken);
			return Ok(ret);
		}

        /// <summary>
        /// Here the id binds directly to long, so a non-numeric value fails model binding and
        /// [ApiController] returns 400 without calling DeleteAsync.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken){
			var ret = await _saletaxService.DeleteAsync(id, cancellationToken);
			return Ok(ret);
        }

    }
}
