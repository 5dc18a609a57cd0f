/*
 * Gives authenticated callers list, read, store and delete access to text groups under
 * api/TextGroup. Each request goes in one step to ITextGroupService, and its result comes back
 * wrapped in 200 OK.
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
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class TextGroupController : ControllerBase
    {
        private readonly ITextGroupService _textgroupService;
        public TextGroupController(ITextGroupService textgroupService)
        {
            _textgroupService = textgroupService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok(await _textgroupService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns "15" into 15 and throws on anything that is not a whole number
            // within long range.
            return Ok(await _textgroupService.GetByIdAsync(long.Parse(id), cancellationToken));
        }


        [HttpPut()]
        public async Task<IActionResult> Put([FromBody] TextGroupIOModel model, CancellationToken cancellationToken)
        {
            // Because of [ApiController], a body that fails JSON binding or validation is answered
            // with 400 before this action runs.
            return Ok(await _textgroupService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _textgroupService.DeleteAsync(id, cancellationToken));
        }
    }
}
