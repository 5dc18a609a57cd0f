namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

/// <summary>
/// The product's licence information, under api/AssetDeskLicense.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class AssetDeskLicenseController : ControllerBase
{
  private readonly IAssetDeskLicenseService _assetDeskLicenseService;

  public AssetDeskLicenseController(IAssetDeskLicenseService assetDeskLicenseService)
  {
    _assetDeskLicenseService = assetDeskLicenseService;
  }

  [HttpGet("GetInfo")]
  public async Task<IActionResult> GetInfo()
  {
    return Ok(await _assetDeskLicenseService.GetInfo());
  }
}
