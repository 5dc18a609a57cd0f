/*
 * Exposes disposed-object records over HTTP by handing each request to the injected
 * IDisposedObjectsService and returning its result with 200 OK. Actions take their input from the
 * route, the query string or the body, keep no state of their own, and can be called in any order.
 * Every action requires an authenticated caller, and the base route is api/DisposedObjects.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DisposedObjectsController : ControllerBase
    {
        private readonly IDisposedObjectsService _disposedobjectsService;

        public DisposedObjectsController(IDisposedObjectsService disposedobjectsService)
        {
            _disposedobjectsService = disposedobjectsService;
        }

        /// <summary>
        /// Omitted query values become page 0 and size -1, and both reach GetAsync unchanged, so
        /// the meaning of -1 is set by the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(
            CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0,
            [FromQuery] int pageSize = -1)
        {
            var response = await _disposedobjectsService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is bound as a string and converted here, so a value such as "abc" makes
            // long.Parse throw FormatException before the service runs.
            var response = await _disposedobjectsService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]  DisposedObjectsIOModel model, CancellationToken cancellationToken)
        {
            var response = await _disposedobjectsService.StoreAsync(model, cancellationToken);

            return Ok(response);
        }

        /// <summary>
        /// This id is bound as long, so a non-numeric value fails model binding and [ApiController]
        /// answers 400 without entering the method.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _disposedobjectsService.DeleteAsync(id, cancellationToken);

            return Ok(response);
        }
    }
}
