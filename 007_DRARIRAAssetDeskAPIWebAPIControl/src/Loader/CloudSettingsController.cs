/*
 * Reads and saves cloud connection settings through IADW_CloudSetService. Get always asks for the
 * AzureActiveDirectory type, and Store tags the posted model with the current user's name; both
 * return the service's result with HTTP 200.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.BLL.Services.Loader;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CloudSettingsController : ControllerBase
    {
        private readonly IADW_CloudSetService _cloudSetService;
        private readonly ICurrentContextService _contextService;

        public CloudSettingsController(IADW_CloudSetService cloudSetService, ICurrentContextService contextService)
        {
            _cloudSetService = cloudSetService;
            _contextService = contextService;
        }

        [HttpGet]
        public async Task<IActionResult> Get()
        {
            // The type is fixed here, so settings of any other CloudAppType cannot be read through
            // this endpoint.
            var responseResult = await _cloudSetService.GetByTypeAsync(CloudAppType.AzureActiveDirectory, CancellationToken.None);
            return Ok(responseResult);
        }

        [HttpPost]
        public async Task<IActionResult> Store(ADW_CloudSetIOModel model)
        {
            var currentUser = _contextService.GetCurrentUserName();
            // CancellationToken.None keeps the save running even if the client disconnects.
            var responseResult = await _cloudSetService.StoreAsync(model, currentUser, CancellationToken.None);
            return Ok(responseResult);
        }
    }
}
