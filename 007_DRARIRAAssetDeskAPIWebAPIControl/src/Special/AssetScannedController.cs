/*
 * Provides one authorized endpoint under api/AssetScanned that parses an asset id from the route
 * and returns the scanned-data service's result for it inside a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class AssetScannedController : ControllerBase
    {
        private readonly IAssetScannedDataService _assetScannedDataService;

        public AssetScannedController(
            IAssetScannedDataService assetScannedDataService)
        {
            _assetScannedDataService = assetScannedDataService;
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // long.Parse throws on non-numeric or out-of-range text; the id is passed as a single
            // long, not a list.
            var response = await _assetScannedDataService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(response);
        }
    }
}
