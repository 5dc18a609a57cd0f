/*
 * Serves HTTP endpoints under api/UserRoleToReportTemplate for authorized callers to page through,
 * fetch, store and delete role-to-report-template records. Each action makes one awaited service
 * call and returns its JsonResponse through Ok, giving status 200 whenever the service returns
 * normally.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserRoleToReportTemplateController : ControllerBase
    {
        /// <summary>
        /// Provided by dependency injection and shared by all four actions.
        /// </summary>
        private readonly IUserRoleToReportTemplateService _userroletoreporttemplateService;
        public UserRoleToReportTemplateController(IUserRoleToReportTemplateService userroletoreporttemplateService)
        {
            _userroletoreporttemplateService = userroletoreporttemplateService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _userroletoreporttemplateService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The route id is a string parsed with long.Parse, so non-numeric or out-of-range
            // input throws instead of producing a 400.
            JsonResponse result = await _userroletoreporttemplateService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
		public async Task<IActionResult> Put([FromBody] UserRoleToReportTemplateIOModel model, CancellationToken cancellationToken)
		{
			JsonResponse result = await _userroletoreporttemplateService.StoreAsync(model, cancellationToken);
			return Ok(result);

		}
        [HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletoreporttemplateService.DeleteAsync(id, cancellationToken);
            return Ok(result);
 
        }

    }
}
