/*
 * Serves building records to authenticated callers under api/Building, passing each request to
 * IBuildingService and returning its result with status 200. Alongside plain list, lookup, store
 * and delete, it has routes that read or store a fuller building model and a route for a select
 * list. Literal segments such as GetSelectList and GetFullInfoList take precedence over the {id}
 * template, so those paths never reach the id lookup.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class BuildingController : ControllerBase
    {
        private readonly IBuildingService _buildingService;

        public BuildingController(IBuildingService buildingService, ICurrentContextService contextService)
        {
            _buildingService = buildingService;
        }

        [HttpGet()]
        public async Task<IActionResult> Get(CancellationToken cancellationToken
            , [FromQuery] int pageIndex = 0
            , [FromQuery] int pageSize = -1)
        {
            // pageIndex and pageSize default to 0 and -1 and are forwarded unchanged.
            var response = await _buildingService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute]string id, CancellationToken cancellationToken)
        {
            // long.Parse throws for non-numeric text, so a bad id raises an exception here rather
            // than a binding error.
            var response = await _buildingService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Despite its name, this action serves one building: GET api/Building/GetFullInfo/12 calls
        /// GetFullInfoByIdAsync(12).
        /// </summary>
        [HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfoList([FromRoute] string id, CancellationToken cancellationToken)
        {
            var response = await _buildingService.GetFullInfoByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// No user or id is read from the request; only the cancellation token reaches
        /// GetFullInfoListByUserAdminIDAsync.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            var response = await _buildingService.GetFullInfoListByUserAdminIDAsync(cancellationToken);
            return Ok(response);
        }

        [HttpPut()]
        public async Task<IActionResult> Put([FromBody]BuildingIOModel model, CancellationToken cancellationToken)
        {
            var response = await _buildingService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The model type is reached through the partial name BLL.IOModels.Special, resolved
        /// against the enclosing DRARIRA.AssetDesk.API namespace, because only the
        /// GenerateFromClassic IO models are imported.
        /// </summary>
        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] BLL.IOModels.Special.BuildingFullInfoIOModel model, CancellationToken cancellationToken)
        {
            var response = await _buildingService.StoreFullInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            var response = await _buildingService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var response = await _buildingService.GetSelectListAsync(cancellationToken);
            return Ok(response);
        }
    }
}
