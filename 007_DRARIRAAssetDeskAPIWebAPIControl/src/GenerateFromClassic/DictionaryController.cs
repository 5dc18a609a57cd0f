/*
 * Exposes authenticated endpoints under api/Dictionary that forward list, single-record, store and
 * delete requests to an injected IDictionaryService. Each action binds its input from the query,
 * route or body and awaits one service call with the request's cancellation token. It returns the
 * service's JsonResponse in a 200 OK without examining it. No shared state exists beyond the
 * injected service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Контроллер преобразователя DICTIONARY WEB_NETWORK в Dictionary
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DictionaryController : ControllerBase
    {
        /// <summary>
        /// The single injected dependency, read by all four actions.
        /// </summary>
        private readonly IDictionaryService _dictionaryService;

        /// <summary>
        /// Construction is done by the container per controller activation; no other setup happens
        /// here.
        /// </summary>
        public DictionaryController(IDictionaryService dictionaryService)
        {
            _dictionaryService = dictionaryService;
        }

        /// <summary>
        /// Функция получения массива сущностей Dictionary 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // With no query string the service receives pageIndex 0 and pageSize -1, and any
            // supplied values pass through unchanged.
            JsonResponse response = await _dictionaryService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности Dictionary 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse turns "3" into 3; non-numeric or overflowing text throws here, before the
            // service runs.
            JsonResponse response = await _dictionaryService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи Dictionary 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DictionaryIOModel model,
        CancellationToken cancellationToken)
        {
            // The status code is 200 whenever the service returns; an exception from StoreAsync
            // propagates instead.
            JsonResponse response = await _dictionaryService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности Dictionary
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // A route value that can't bind to long yields a 400 from [ApiController], so only
            // numeric ids reach this call.
            JsonResponse response = await _dictionaryService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

    }
}
