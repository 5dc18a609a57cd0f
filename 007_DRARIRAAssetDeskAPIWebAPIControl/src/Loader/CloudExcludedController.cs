/*
 * Stores cloud exclusion entries, either one model or a list, through ICloudExcludedService. Each
 * entry is tagged with the current user's name, and the service's response is returned unchanged
 * with HTTP 200.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.BLL.Services.Loader;
using DRARIRA.AssetDesk.API.Core.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
  [Route("api/[controller]")]
  [ApiController]
  [Authorize]
  public class CloudExcludedController : ControllerBase
  {
    private readonly ICloudExcludedService _cloudSetService;
    private readonly ICurrentContextService _contextService;

    public CloudExcludedController(ICloudExcludedService cloudSetService, ICurrentContextService contextService)
    {
      _cloudSetService = cloudSetService;
      _contextService = contextService;
    }

    [HttpPost("Store")]
    public async Task<IActionResult> Store(CloudExcludedModel model)
    {
      // CancellationToken.None means an aborted request does not cancel the store once it has
      // started.
      var response = await _cloudSetService.StoreAsync(model, _contextService.GetCurrentUserName(), CancellationToken.None);

      return Ok(response);
    }

    [HttpPost("StoreAll")]
    public async Task<IActionResult> StoreAll(List<CloudExcludedModel> model)
    {
      // The whole list goes to the service in one call; how empty or duplicate entries are handled
      // is up to StoreAllAsync.
      var response = await _cloudSetService.StoreAllAsync(model, _contextService.GetCurrentUserName(), CancellationToken.None);
      return Ok(response);
    }
  }
}
