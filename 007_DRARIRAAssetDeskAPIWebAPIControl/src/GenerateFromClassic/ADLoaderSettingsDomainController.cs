/*
 * Serves api/ADLoaderSettingsDomain to authenticated callers with a paged list, fetch by id, store
 * and delete actions, plus a GET at api/ADLoaderSettingsDomain/GetFullInfoList. Every action
 * delegates to one method of the injected service and returns its result through Ok.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ADLoaderSettingsDomainController : ControllerBase
    {
        private readonly IADLoaderSettingsDomainService _adloadersettingsdomainService;
        public ADLoaderSettingsDomainController(IADLoaderSettingsDomainService adloadersettingsdomainService)
        {
            _adloadersettingsdomainService = adloadersettingsdomainService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var res = await _adloadersettingsdomainService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(res);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsdomainService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(res);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ADLoaderSettingsDomainIOModel model, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsdomainService.StoreAsync(model, cancellationToken);
            return Ok(res);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var res = await _adloadersettingsdomainService.DeleteAsync(id, cancellationToken);
            return Ok(res);
        }

        /// <summary>
        /// ASP.NET Core routing prefers literal segments over parameters, so the GetFullInfoList
        /// segment is matched ahead of the {id} template and the request never reaches long.Parse.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            // This action takes no paging values or id, and whatever GetFullInfoListAsync returns
            // goes back whole.
            var res = await _adloadersettingsdomainService.GetFullInfoListAsync(cancellationToken);
            return Ok(res);
        }
    }
}
