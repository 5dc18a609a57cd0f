/*
 * Handles user administration under api/UserAdmin. Beyond the usual list, read, store and delete,
 * it offers a full info list, loading and saving a per-user tree state, Active Directory user
 * lookup, a user admin search and a bulk store. Every action makes one awaited IUserAdminService
 * call and returns the result as 200 OK. Several routes send the same service method fixed
 * arguments: GetSelectList and both Active Directory routes use GetActiveDirectoryUser, and the
 * two SearchUserAdmin routes use SearchUserAdminAsync.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UserAdminController : ControllerBase
    {
        private readonly IUserAdminService _useradminService;
        public UserAdminController(IUserAdminService useradminService)
        {
            _useradminService = useradminService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // With no query string, pageIndex 0 and pageSize -1 reach GetAsync unchanged.
            return Ok(await _useradminService.GetAsync(cancellationToken, pageIndex, pageSize));
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws for non-numeric or out-of-range text such as "12x".
            return Ok(await _useradminService.GetByIdAsync(long.Parse(id), cancellationToken));
        }


        [HttpPut()]
        public async Task<IActionResult> Put([FromBody] UserAdminIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.DeleteAsync(id, cancellationToken));
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.GetFullInfoListAsync(cancellationToken));
        }

        /// <summary>
        /// Reads the tree state with no argument beyond the cancellation token;
        /// SaveUserAdminTreeState below is its PUT counterpart.
        /// </summary>
        [HttpGet("GetUserAdminTreeState")]
        public async Task<IActionResult> GetUserAdminTreeState(CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.GetUserAdminTreeStateAsync(cancellationToken));
        }

        [HttpPut("SaveUserAdminTreeState")]
        public async Task<IActionResult> SaveUserAdminTreeState([FromBody] UserAdminTreeSettingIOModel model, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.SaveUserAdminTreeStateAsync(model, cancellationToken));
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // Produces the same result as the parameterless GetActiveDirectoryUser route, since
            // both pass string.Empty, and this service call takes no cancellation token.
            return Ok(await _useradminService.GetActiveDirectoryUser(string.Empty));
        }

        [HttpGet("GetActiveDirectoryUser")]
        public async Task<IActionResult> GetActiveDirectoryUser(CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.GetActiveDirectoryUser(string.Empty));
        }

        /// <summary>
        /// The search text is a single route segment, for example GetActiveDirectoryUser/smith
        /// passes "smith".
        /// </summary>
        [HttpGet("GetActiveDirectoryUser/{searchText}")]
        public async Task<IActionResult> GetActiveDirectoryUser([FromRoute] string searchText, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.GetActiveDirectoryUser(searchText));
        }

        [HttpGet("SearchUserAdmin")]
        public async Task<IActionResult> SearchUserAdmin(CancellationToken cancellationToken)
        {
            // The bare SearchUserAdmin route passes null, not string.Empty, as the search text.
            return Ok(await _useradminService.SearchUserAdminAsync(null, cancellationToken));
        }

        [HttpGet("SearchUserAdmin/{searchText}")]
        public async Task<IActionResult> SearchUserAdmin([FromRoute] string searchText, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.SearchUserAdminAsync(searchText, cancellationToken));
        }

        /// <summary>
        /// The body must be a JSON array; each element binds to a UserAdminIOModel, and the whole
        /// list goes to the service in one call.
        /// </summary>
        [HttpPut("StoreAsList")]
        public async Task<IActionResult> StoreAsList([FromBody] List<UserAdminIOModel> lstUserInfo, CancellationToken cancellationToken)
        {
            return Ok(await _useradminService.StoreAsListAsync(lstUserInfo, cancellationToken));
        }
    }
}
