/*
 * Exposes authorized endpoints under api/AssetVirtual that read and store virtual-asset records
 * through an injected IAssetVirtualService, answering 200 OK with the service result. Single-id
 * and single-model actions wrap their input in one-element lists, so the same list-taking service
 * methods serve both single and batch calls.
 */
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class AssetVirtualController : ControllerBase
    {
        private readonly IAssetVirtualService _assetVirtualService;

        public AssetVirtualController(
            IAssetVirtualService assetVirtualService)
        {
            _assetVirtualService = assetVirtualService;
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // Route value 15 becomes [15]; long.Parse throws for non-numeric or out-of-range text
            // before the service runs.
            var param = new List<long> { long.Parse(assetid) };
            var response = await _assetVirtualService.GetByAssetIdAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnbloctByAssetIds")]
        public async Task<IActionResult> GetEnbloctByAssetIds([FromBody] List<long> assetIds, CancellationToken cancellationToken)
        {
            // A PUT because the ids arrive as a JSON array in the body.
            var response = await _assetVirtualService.GetByAssetIdAsync(assetIds, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreAssetVirtual")]
        public async Task<IActionResult> StoreSNMPInfo([FromBody] BLL.IOModels.Special.AssetVirtualIOModel model, CancellationToken cancellationToken)
        {
            // Reached at StoreAssetVirtual; the single body model is wrapped as a one-element list
            // for StoreAssetVirtualAsync.
            var data = new List<BLL.IOModels.Special.AssetVirtualIOModel>() { model };
            var response = await _assetVirtualService.StoreAssetVirtualAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocAssetVirtual")]
        public async Task<IActionResult> StoreEnBlocSNMPInfo([FromBody] List<BLL.IOModels.Special.AssetVirtualIOModel> model, CancellationToken cancellationToken)
        {
            // The body list is forwarded unchanged, whatever its count.
            var response = await _assetVirtualService.StoreAssetVirtualAsync(model, cancellationToken);
            return Ok(response);
        }
    }
}
