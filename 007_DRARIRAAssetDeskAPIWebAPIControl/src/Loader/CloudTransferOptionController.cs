/*
 * Reads and updates cloud transfer options through ICloudTransferOptionService. Store stamps the
 * model with the authenticated user before saving and returns an empty 200, and Get returns the
 * service's result unchanged.
 */
using System;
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
  public class CloudTransferOptionController : ControllerBase
  {
    private readonly ICloudTransferOptionService _cloudTransferService;
    private readonly ICurrentContextService _contextService;

    public CloudTransferOptionController(ICloudTransferOptionService cloudTransferService, ICurrentContextService contextService)
    {
      _cloudTransferService = cloudTransferService;
      _contextService = contextService;
    }

    [HttpGet]
    public async Task<IActionResult> Get()
    {
      var response = await _cloudTransferService.GetAsync(CancellationToken.None);

      return Ok(response);
    }

    [HttpPost]
    public async Task<IActionResult> Store(CloudTransferOptionUpdateModel model)
    {
      // Overwrites any UserId the client sent, so the recorded user is always the authenticated
      // caller.
      model.UserId = _contextService.GetCurrentUserName();
      await _cloudTransferService.StoreAsync(model, CancellationToken.None);
      // No body is returned; callers learn only that no exception was thrown.
      return Ok();
    }
  }
}
