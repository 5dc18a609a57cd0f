/*
 * Exposes asset-number records to authenticated callers under api/AssetNumber. Each action passes
 * its input to the injected IAssetNumberService and returns the result with status 200. Route
 * values arrive as strings and are converted here with long.Parse or int.Parse, so a non-numeric
 * segment throws inside the action. Besides list, lookup, store and delete, overloads pick by
 * segment count how many filters reach the new-number and existence calls.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class AssetNumberController : ControllerBase
    {
        /// <summary>
        /// Set once by constructor injection; every action delegates to it, and the controller
        /// keeps no state of its own.
        /// </summary>
        private readonly IAssetNumberService _assetnumberService;

        public AssetNumberController(IAssetNumberService assetnumberService)
        {
            _assetnumberService = assetnumberService;
        }

        /// <summary>
        /// When the query string omits them, pageIndex and pageSize arrive as 0 and -1 and reach
        /// the service unchanged, so the service alone decides what -1 means.
        /// </summary>
        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            var response = await _assetnumberService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside the long range.
            var response = await _assetnumberService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]AssetNumberIOModel model, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Here id is bound as long by the framework, so with [ApiController] an unparsable id gets
        /// an automatic 400 before the action runs, unlike the string-parsing Get.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The first segment is cast from int to TypeOfAssetNumber without checking that the enum
        /// defines it, and the service takes the token before count: GET
        /// api/AssetNumber/GetNewAssetNumber/2/5 calls GetNewAssetNumber((TypeOfAssetNumber)2,
        /// token, 5).
        /// </summary>
        [HttpGet("GetNewAssetNumber/{assetNumberType}/{count}")]
        public async Task<IActionResult> GetNewAssetNumber([FromRoute] string assetNumberType, [FromRoute] string count, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.GetNewAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken, int.Parse(count));
            return Ok(response);
        }

        /// <summary>
        /// The route requires the group segment, so groupID is never null here despite its nullable
        /// type; /2/5/7 passes 7 as the group.
        /// </summary>
        [HttpGet("GetNewAssetNumber/{assetNumberType}/{count}/{groupID}")]
        public async Task<IActionResult> GetNewAssetNumber([FromRoute] string assetNumberType, [FromRoute] string count, [FromRoute] string? groupID, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.GetNewAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken, int.Parse(count), int.Parse(groupID));
            return Ok(response);
        }

        /// <summary>
        /// /2/5/7/3 passes count 5, group 7 and device type 3.
        /// </summary>
        [HttpGet("GetNewAssetNumber/{assetNumberType}/{count}/{groupID}/{deviceTypeID}")]
        public async Task<IActionResult> GetNewAssetNumber([FromRoute] string assetNumberType, [FromRoute] string count, [FromRoute] string? groupID, [FromRoute] string? deviceTypeID, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.GetNewAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken, int.Parse(count), int.Parse(groupID), int.Parse(deviceTypeID));
            return Ok(response);
        }

        /// <summary>
        /// Same enum cast as GetNewAssetNumber; the three overloads pass the type alone, then add a
        /// group, then a device type.
        /// </summary>
        [HttpGet("ExistAssetNumber/{assetNumberType}")]
        public async Task<IActionResult> ExistAssetNumber([FromRoute] string assetNumberType, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.ExistAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken);
            return Ok(response);
        }

        [HttpGet("ExistAssetNumber/{assetNumberType}/{groupID}")]
        public async Task<IActionResult> ExistAssetNumber([FromRoute] string assetNumberType, [FromRoute] string? groupID, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.ExistAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken, int.Parse(groupID));
            return Ok(response);
        }

        [HttpGet("ExistAssetNumber/{assetNumberType}/{groupID}/{deviceTypeID}")]
        public async Task<IActionResult> ExistAssetNumber([FromRoute] string assetNumberType, [FromRoute] string? groupID, [FromRoute] string? deviceTypeID, CancellationToken cancellationToken)
        {
            var response = await _assetnumberService.ExistAssetNumber((TypeOfAssetNumber)int.Parse(assetNumberType), cancellationToken, int.Parse(groupID), int.Parse(deviceTypeID));
            return Ok(response);
        }
    }
}
