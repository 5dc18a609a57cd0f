/*
 * Handles authenticated HTTP requests under api/ObjectHandoverProtocolToReceipt by passing them to
 * the injected IObjectHandoverProtocolToReceiptService. Records can be listed by page, read by
 * numeric id, stored singly or as a list, and deleted. Each action passes its arguments and the
 * request's cancellation token to the service, awaits it and wraps the result in a 200 OK. The
 * controller keeps no state of its own beyond the service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic {

    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix. [Authorize]
    /// below makes every action require an authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectHandoverProtocolToReceiptController : ControllerBase
    {
        private readonly IObjectHandoverProtocolToReceiptService _objecthandoverprotocoltoreceiptService;

        public ObjectHandoverProtocolToReceiptController(IObjectHandoverProtocolToReceiptService objecthandoverprotocoltoreceiptService)
        {
            _objecthandoverprotocoltoreceiptService = objecthandoverprotocoltoreceiptService;
        }

        /// <summary>
        /// When the query string omits them, pageIndex defaults to 0 and pageSize to -1. Both reach
        /// the service unchanged, so the service decides what -1 means.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _objecthandoverprotocoltoreceiptService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse throws FormatException for a non-numeric id and OverflowException
            // outside the Int64 range, and this action catches neither. Delete differs because the
            // framework binds its id.
            var result = await _objecthandoverprotocoltoreceiptService.GetByIdAsync(Int64.Parse(id), cancellationToken);
            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectHandoverProtocolToReceiptIOModel model, CancellationToken cancellationToken)
        {
            var result = await _objecthandoverprotocoltoreceiptService.StoreAsync(model, cancellationToken);
            return Ok(result);
        }

        /// <summary>
        /// The Int64 route parameter lets [ApiController] answer a non-numeric id with an automatic
        /// 400 before this body runs.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
        {
            var result = await _objecthandoverprotocoltoreceiptService.DeleteAsync(id, cancellationToken);
            return Ok(result);
        }


        /// <summary>
        /// This action resolves to PUT api/ObjectHandoverProtocolToReceipt/StoreEnBloc, so it stays
        /// apart from the plain PUT. The whole list goes to the list overload of StoreAsync in one
        /// call.
        /// </summary>
        [HttpPut("StoreEnBloc")]
        public async Task<IActionResult> StoreEnBloc([FromBody] List<ObjectHandoverProtocolToReceiptIOModel> lstmodel, CancellationToken cancellationToken)
        {
            var result = await _objecthandoverprotocoltoreceiptService.StoreAsync(lstmodel, cancellationToken);
            return Ok(result);
        }
    }
}
