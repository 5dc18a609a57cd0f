/*
 * Serves log group records under api/LogGroup. Each request and its cancellation token go to
 * ILogGroupService, and the service's result is returned through Ok. Beside plain get, store and
 * delete it offers tree reads: a root node, a tree built from one node id, a tree built from a
 * node type and id pair, a node's children, a generated tree and role group tree data. The
 * controller keeps no state between calls apart from the injected service.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class LogGroupController : ControllerBase
    {
        private readonly ILogGroupService _loggroupService;
        public LogGroupController(ILogGroupService loggroupService)
        {
            _loggroupService = loggroupService;
        }

        /// <summary>
        /// The cancellation token is bound to the request's abort signal, so a client that
        /// disconnects signals cancellation to the service.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _loggroupService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // long.Parse throws FormatException or OverflowException on bad input, and this action
            // does not catch it; a valid "15" becomes 15.
            var result = await _loggroupService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] LogGroupIOModel model, CancellationToken cancellationToken)
        {
            // null fills the middle parameter of the three-argument StoreAsync overload; what it
            // means is decided in the service.
            var result = await _loggroupService.StoreAsync(model, null, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// This action takes a POST with a JSON array, and the List argument selects the StoreAsync
        /// overload that takes a list, apart from the single-model Put.
        /// </summary>
        [HttpPost("AddLogGroupForNewDevice")]
        public async Task<IActionResult> AddLogGroupForNewDevice([FromBody] List<NewDeviceDialogDataModel> model, CancellationToken cancellationToken)
        {
            var result = await _loggroupService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _loggroupService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }

        [HttpGet("GetRootNode")]
        public async Task<IActionResult> GetRootNode(CancellationToken cancellationToken)
        {
            var result = await _loggroupService.GetRootAsync(cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// treeNodeId has no FromRoute attribute, but ApiController binds it from the route because
        /// its name matches the template segment.
        /// </summary>
        [HttpGet("{treeNodeId}/BuildRelatedTree")]
        public async Task<IActionResult> BuildRelatedTree(long treeNodeId, CancellationToken cancellationToken)
        {
            var result = await _loggroupService.BuildRelatedTreeAsync(treeNodeId, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// Three segments keep this route apart from the two-segment tree route above:
        /// api/LogGroup/3/17/BuildRelatedTree gives connectedNodeType 3 and connectedNodeID 17.
        /// </summary>
        [HttpGet("{connectedNodeType}/{connectedNodeID}/BuildRelatedTree")]
        public async Task<IActionResult> BuildRelatedTree([FromRoute] int connectedNodeType, [FromRoute] long connectedNodeID, CancellationToken cancellationToken)
        {
            var result = await _loggroupService.BuildRelatedTreeAsync(connectedNodeType, connectedNodeID, cancellationToken);

            return Ok(result);
        }

        [HttpGet("{parentId}/Children")]
        public async Task<IActionResult> GetChildrenByParentId(string parentId, CancellationToken cancellationToken)
        {
            // This uses int.Parse, not long.Parse, so a parent id above 2147483647 throws
            // OverflowException here.
            var result = await _loggroupService.GetChildrenByParentIdAsync(int.Parse(parentId), cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// Literal routes such as GenerateTree, GetRootNode and GetRoleGroupsTreeData take
        /// precedence over the {id} template, so they never fall through to Get by id.
        /// </summary>
        [HttpGet("GenerateTree")]
        public async Task<IActionResult> GenerateTree(CancellationToken cancellationToken)
        {
            var result = await _loggroupService.GenerateTree(cancellationToken);

            return Ok(result);


        }

        [HttpGet("GetRoleGroupsTreeData")]
        public async Task<IActionResult> GetRoleGroupsTreeData(CancellationToken cancellationToken)
        {
            var result = await _loggroupService.GetRoleGroupsTreeDataAsync(cancellationToken);

            return Ok(result);


        }
    }
}
