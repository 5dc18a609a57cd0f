/*
 * Provides a paged list, get by id, store and delete for log group job records under
 * api/LogGroupJob. Each action hands its input and cancellation token straight to
 * ILogGroupJobService and returns the result via Ok with no further processing.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class LogGroupJobController : ControllerBase
    {
        private readonly ILogGroupJobService _loggroupjobService;
        public LogGroupJobController(ILogGroupJobService loggroupjobService)
        {
            _loggroupjobService = loggroupjobService;
        }

        /// <summary>
        /// If pageSize is not given, -1 is forwarded unchanged and the service decides how to page.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _loggroupjobService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // A string id such as "abc" makes long.Parse throw FormatException, and the action
            // does not catch it.
            var result = await _loggroupjobService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] LogGroupJobIOModel model, CancellationToken cancellationToken)
        {
            var result = await _loggroupjobService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Ok is returned whatever the service reports; if it returns null, the default
            // formatter writes 204 No Content instead of 200.
            var result = await _loggroupjobService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }
    }
}
