/*
 * Handles DeviceMDLogGroup records at api/DeviceMDLogGroup for authorized callers, all through
 * IDeviceMDLogGroupService. Single and bulk writes both go through the list form of StoreAsync.
 * Reads can select by id, by asset id, by one tree node id, by a batch of tree node ids, or by a
 * connected node type and id pair. Two further PUT actions pass tree update models to the service.
 * Every action returns the service result as 200 OK and keeps no state of its own.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceMDLogGroupController : ControllerBase
    {
        private readonly IDeviceMDLogGroupService _devicemdloggroupService;

        public DeviceMDLogGroupController(IDeviceMDLogGroupService devicemdloggroupService)
        {
            _devicemdloggroupService = devicemdloggroupService;
        }

		[HttpGet]
		public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
		{
			// Defaults of 0 and -1 stand in for absent paging query values.
			var jsonResult = await _devicemdloggroupService.GetAsync(cancellationToken, pageIndex, pageSize);
			return Ok(jsonResult);
		}

		[HttpGet("{id}")]
		public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
		{
			var jsonResult = await _devicemdloggroupService.GetByIdAsync(Int64.Parse(id), cancellationToken);
			return Ok(jsonResult);
		}

		[HttpPut]
		public async Task<IActionResult> Put([FromBody] DeviceMDLogGroupIOModel model, CancellationToken cancellationToken)
		{
            // Wraps the single posted model in a one-element list so it takes the same StoreAsync
            // path as StoreEnBloc. A body {…} here is stored exactly as StoreEnBloc stores [{…}].
            var jsonResult = await _devicemdloggroupService.StoreAsync(new List<DeviceMDLogGroupIOModel>() { model }, cancellationToken);
			return Ok(jsonResult);
		}

        [HttpPut("StoreEnBloc")]
        public async Task<IActionResult> StoreEnBloc([FromBody] List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken)
        {
            // The posted list is forwarded as is, so an empty array reaches the service as an
            // empty list.
            var jsonResult = await _devicemdloggroupService.StoreAsync(model, cancellationToken);
            return Ok(jsonResult);
        }

		[HttpDelete("{id}")]
		public async Task<IActionResult> Delete([FromRoute] Int64 id, CancellationToken cancellationToken)
		{
			var jsonResult = await _devicemdloggroupService.DeleteAsync(id, cancellationToken);
			return Ok(jsonResult);
		}

        [HttpGet("GetByAssetId/{assetid}")]
        public async Task<IActionResult> GetByAssetId([FromRoute] string assetid, CancellationToken cancellationToken)
        {
            // GET api/DeviceMDLogGroup/GetByAssetId/15 parses to 15, and non-numeric text throws
            // FormatException.
            var jsonResult = await _devicemdloggroupService.GetByAssetIdAsync(Int64.Parse(assetid), cancellationToken);
            return Ok(jsonResult);
        }

        [HttpGet("GetByTreeNodeId/{treenodeid}")]
        public async Task<IActionResult> GetByTreeNodeId([FromRoute] string treenodeid, CancellationToken cancellationToken)
        {
            // The node id from the route is parsed to Int64 the same way, e.g. GetByTreeNodeId/8
            // gives 8.
            var jsonResult = await _devicemdloggroupService.GetByTreeNodeIdAsync(Int64.Parse(treenodeid), cancellationToken);
            return Ok(jsonResult);
        }

        /// <summary>
        /// Declared as PUT with a body, so the batch of tree node ids arrives as a JSON array such
        /// as [3, 8, 21] rather than in the URL. The route segment is GetEnBloc even though the
        /// action is named GetEnBlocByTreeNodeId.
        /// </summary>
        [HttpPut("GetEnBloc")]
        public async Task<IActionResult> GetEnBlocByTreeNodeId([FromBody] List<Int64> treeNodeIds, CancellationToken cancellationToken)
        {
            var jsonResult = await _devicemdloggroupService.GetEnBlocByTreeNodeIdAsync(treeNodeIds, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpGet("GetByMasterDataid/{connectedNodeType}/{connectedNodeID}")]
        public async Task<IActionResult> GetByMasterDataid([FromRoute] string connectedNodeType, string connectedNodeID, CancellationToken cancellationToken)
        {
            // connectedNodeID has no binding attribute, but its name matches the route
            // placeholder, so ApiController binds it from the route. GetByMasterDataid/2/500 calls
            // GetByMasterDataID(2, 500). The type segment must fit in int, while the id may use
            // the full Int64 range.
            var jsonResult = await _devicemdloggroupService.GetByMasterDataID(int.Parse(connectedNodeType), Int64.Parse(connectedNodeID), cancellationToken);
            return Ok(jsonResult);
        }

        [HttpPut("UpdateTree")]
        public async Task<IActionResult> UpdateTree([FromBody] DeviceMDLogGroupUpdateModel model, CancellationToken cancellationToken)
        {
            // The update model is passed whole, and the service decides how the tree changes.
            var jsonResult = await _devicemdloggroupService.UpdateTreeAsync(model, cancellationToken);
            return Ok(jsonResult);
        }

        [HttpPut("UpdateEnBlocTree")]
        public async Task<IActionResult> UpdateEnBlocTree([FromBody] UpdateEnBlocTreeModel model, CancellationToken cancellationToken)
        {
            // The bulk counterpart of UpdateTree, taking its own model type,
            // UpdateEnBlocTreeModel.
            var jsonResult = await _devicemdloggroupService.UpdateEnBlocTreeAsync(model, cancellationToken);
            return Ok(jsonResult);
        }
    }
}
