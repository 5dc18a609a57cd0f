/*
 * Exposes form directory entries under api/FormDir for authenticated callers, routing each action
 * to IFormDirService and returning its answer with 200 OK. Besides the usual paging, lookup, store
 * and delete, it lists entries by a numeric type taken from the route. The controller holds only
 * the injected service and adds no logic beyond parsing route text into numbers.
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
    public class FormDirController : ControllerBase
    {
        private readonly IFormDirService _formdirService;

        public FormDirController(IFormDirService formdirService)
        {
            _formdirService = formdirService;
        }

        /// <summary>
        /// When no query values are sent, the service receives pageIndex 0 and pageSize -1.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(
            CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0,
            [FromQuery] int pageSize = -1)
        {
            var response = await _formdirService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns the string id into a number and throws FormatException when the
            // text is not numeric.
            var response = await _formdirService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]  FormDirIOModel model, CancellationToken cancellationToken)
        {
            // The service decides how the posted FormDirIOModel is saved, and its result is
            // returned unchanged.
            var response = await _formdirService.StoreAsync(model, cancellationToken);

            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Because the id is typed long, non-numeric input fails model binding and produces a
            // 400.
            var response = await _formdirService.DeleteAsync(id, cancellationToken);

            return Ok(response);
        }
        /// <summary>
        /// The two-segment route "GetByType/{formtypeType}" does not match the single-segment
        /// "{id}" route, so it cannot be taken for Get by id.
        /// </summary>
        [HttpGet("GetByType/{formtypeType}")]
        public async Task<IActionResult> GetByType([FromRoute] string formtypeType, CancellationToken cancellationToken)
        {
            // The type is parsed with int.Parse, so "7" becomes 7, while "x" throws
            // FormatException and "9999999999" throws OverflowException.
            var response = await _formdirService.GetByTypeAsync(int.Parse(formtypeType), cancellationToken);

            return Ok(response);
        }
    }
}
