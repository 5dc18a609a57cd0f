/*
 * Exposes handover protocol receipts at api/ObjectHandoverProtocolReceipt with paged listing,
 * fetch by id, store, single delete, filtered lookup and bulk delete. Each action forwards its
 * arguments and the cancellation token to IObjectHandoverProtocolReceiptService and returns the
 * result, cast to JsonResponse?, in a 200 OK. The class-level [Authorize] means no action here is
 * anonymous.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectHandoverProtocolReceipt
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectHandoverProtocolReceiptController : ControllerBase
    {

        private readonly IObjectHandoverProtocolReceiptService _objecthandoverprotocolreceiptService;

        #region Constructor

        public ObjectHandoverProtocolReceiptController(IObjectHandoverProtocolReceiptService objecthandoverprotocolreceiptService)
        {
            _objecthandoverprotocolreceiptService = objecthandoverprotocolreceiptService;
        }

        #endregion

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex 0 and pageSize -1 apply when the query string leaves them out.
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.GetAsync(cancellationToken, pageIndex, pageSize));
        }


        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse throws FormatException or OverflowException for an id that is not a
            // 64-bit integer.
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.GetByIdAsync(Int64.Parse(id), cancellationToken));
        }


        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectHandoverProtocolReceiptIOModel model, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.StoreAsync(model, cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // This overload deletes one receipt by its route id; the bulk overload below takes a
            // list of ids instead.
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.DeleteAsync(id, cancellationToken));
        }

        [HttpPost("GetByFilterWithChildData")]
        public async Task<IActionResult> GetByFilterChildData([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            // Unlike the protocol controller, this one calls GetByFilterAsync with only the filter
            // and the token, so no flag for child data is passed here.
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.GetByFilterAsync(rtFilter, cancellationToken));
        }

        /// <summary>
        /// Reached with PUT at api/ObjectHandoverProtocolReceipt/Delete, with a JSON array body
        /// such as [3, 7, 12]. The literal Delete segment and the PUT verb keep it apart from the
        /// DELETE {id} action. An empty array is forwarded as is.
        /// </summary>
        [HttpPut("Delete")]
        public async Task<IActionResult> Delete([FromBody] List<long> lstIDs, CancellationToken cancellationToken)
        {
            // Calls the DeleteAsync overload that takes a List<long>, so all the ids go to the
            // service in a single call.
            return Ok((JsonResponse?)await _objecthandoverprotocolreceiptService.DeleteAsync(lstIDs,cancellationToken));
        }
    }
}
