/*
 * Serves HTTP endpoints under api/UserRoleToCompanyCode for authorized callers to read, store and
 * delete role-to-company-code records, fetch them for several roles at once, and update them per
 * role. Every action forwards its bound input to the injected service, awaits the result and
 * returns it through Ok. The HTTP status stays 200 whenever the service returns normally, and
 * results must be read from the JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserRoleToCompanyCodeController : ControllerBase
    {
        /// <summary>
        /// Injected once through the constructor and shared by all actions.
        /// </summary>
        private readonly IUserRoleToCompanyCodeService _userroletocompanycodeService;
        public UserRoleToCompanyCodeController(IUserRoleToCompanyCodeService userroletocompanycodeService)
        {
            _userroletocompanycodeService = userroletocompanycodeService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            JsonResponse result = await _userroletocompanycodeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws on a non-numeric or out-of-range id, because the route value is
            // bound as a string.
            JsonResponse result = await _userroletocompanycodeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);

        }
        [HttpPut]
		public async Task<IActionResult> Put([FromBody] UserRoleToCompanyCodeIOModel model, CancellationToken cancellationToken)
		{
			JsonResponse result = await _userroletocompanycodeService.StoreAsync(model, cancellationToken);
			return Ok(result);

		}
        [HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletocompanycodeService.DeleteAsync(id, cancellationToken);
            return Ok(result);
 
        }

        /// <summary>
        /// This lookup uses PUT so that the role id list can travel in the JSON body. An empty list
        /// is forwarded as-is, and its result depends on the service.
        /// </summary>
        [HttpPut("GetCompanyCodesListByRoleID")]
        public async Task<IActionResult> GetCompanyCodesListByRoleID([FromBody] List<int> roleIds, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletocompanycodeService.GetListByUserRoleIDAsync(roleIds, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The update model is passed whole to UpdateByUserRoleIDAsync; no checks on its content
        /// happen here beyond model binding.
        /// </summary>
        [HttpPut("UpdateCompanyCodesListByRoleID")]
        public async Task<IActionResult> UpdateCompanyCodesListByRoleID([FromBody] UserRoleToCompanyCodeUpdateModel model, CancellationToken cancellationToken)
        {
            JsonResponse result = await _userroletocompanycodeService.UpdateByUserRoleIDAsync(model, cancellationToken);
            return Ok(result);
        }
    }
}
