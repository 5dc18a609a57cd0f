/*
 * Handles authenticated HTTP requests under api/ObjectTypeDetail by passing them to the injected
 * IObjectTypeDetailService for paged reads, reads by id, stores and deletes. Each action awaits
 * the service with the request's cancellation token and returns its result as 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// [Authorize] applies to the whole class, so every route here needs an authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectTypeDetailController : ControllerBase
    {
        private readonly IObjectTypeDetailService _objecttypedetailService;

        public ObjectTypeDetailController(IObjectTypeDetailService objecttypedetailService)
        {
            _objecttypedetailService = objecttypedetailService;
        }

        /// <summary>
        /// If the query omits them, pageIndex is 0 and pageSize is -1. The service alone interprets
        /// these values.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _objecttypedetailService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse throws on an id that isn't a valid Int64, and nothing here catches the
            // exception.
            var result = await _objecttypedetailService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The body binds to one ObjectTypeDetailIOModel. The service's StoreAsync decides what
        /// storing it does.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectTypeDetailIOModel model, CancellationToken cancellationToken)
        {
            var result = await _objecttypedetailService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The framework binds the id as Int64, so a malformed id gets the automatic 400 from
        /// [ApiController].
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _objecttypedetailService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }
    }
}
