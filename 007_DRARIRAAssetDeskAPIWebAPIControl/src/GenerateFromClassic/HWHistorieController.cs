/*
 * Serves history records under api/HWHistorie, with each action awaiting one IHWHistorieService
 * method and returning the result as Ok. No validation or mapping happens here, so the service
 * defines both the outcomes and the shape of the responses. Available operations are a paged list,
 * lookup by id, PUT store, delete, and a list filtered by asset id.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The route prefix is api/HWHistorie, taken from the class name, and every action needs an
    /// authenticated user.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class HWHistorieController : ControllerBase
    {
        private readonly IHWHistorieService _hwhistorieService;
        public HWHistorieController(
            IHWHistorieService hwhistorieService)
        {
            _hwhistorieService = hwhistorieService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _hwhistorieService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse accepts text such as "42", but input outside long's range, for example
            // "9223372036854775808", throws OverflowException.
            var result = await _hwhistorieService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(result);
        }
        
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] HWHistorieIOModel model, CancellationToken cancellationToken)
        {
            var result = await _hwhistorieService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _hwhistorieService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // The asset id goes through the same manual parse as Get by id, and the list comes
            // straight from the service.
            var result = await _hwhistorieService.GetListByAssetIdAsync(long.Parse(assetid), cancellationToken);
            return Ok(result);
        }
    }
}
