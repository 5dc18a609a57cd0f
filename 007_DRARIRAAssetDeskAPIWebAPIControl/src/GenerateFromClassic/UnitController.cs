/*
 * Maps units to four authorized endpoints under api/Unit. Each endpoint awaits a single
 * IUnitService call and returns its result as 200 OK, without caching or reshaping it.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Every action inherits [Authorize], so an unauthenticated request is refused before the
    /// service is constructed into play.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UnitController : ControllerBase
    {
        private readonly IUnitService _unitService;
        public UnitController(IUnitService unitService)
        {
            _unitService = unitService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok(await _unitService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok(await _unitService.GetByIdAsync(long.Parse(id), cancellationToken));
        }


        [HttpPut()]
        public async Task<IActionResult> Put([FromBody] UnitIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _unitService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Delete binds id as long, so "abc" fails model binding, which [ApiController] turns
            // into a 400 response.
            return Ok(await _unitService.DeleteAsync(id, cancellationToken));
        }
    }
}
