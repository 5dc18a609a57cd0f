/*
 * Serves commercial device data records to authenticated callers under api/CommercialDevData.
 * Besides paged listing, lookup by its own id, store and delete, it can fetch records by the id of
 * an asset. Each action makes one call to ICommercialDevDataService and returns the result with
 * status 200.
 */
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
    public class CommercialDevDataController : ControllerBase
    {
        private readonly ICommercialDevDataService _commercialdevdataService;

        public CommercialDevDataController(ICommercialDevDataService commercialdevdataService)
        {
            _commercialdevdataService = commercialdevdataService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            // Missing query values become pageIndex 0 and pageSize -1, which the service
            // interprets.
            var response = await _commercialdevdataService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException for non-numeric text and OverflowException beyond
            // the long range.
            var response = await _commercialdevdataService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]CommercialDevDataIOModel model, CancellationToken cancellationToken)
        {
            var response = await _commercialdevdataService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // With id bound as long, [ApiController] answers an invalid id with 400 before this
            // call.
            var response = await _commercialdevdataService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Looks up by asset id, not the record's own id: GET api/CommercialDevData/GetByAssetId/40
        /// calls GetByAssetIdAsync(40). The literal prefix keeps this route apart from {id}.
        /// </summary>
        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            var response = await _commercialdevdataService.GetByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(response);
        }
    }
}
