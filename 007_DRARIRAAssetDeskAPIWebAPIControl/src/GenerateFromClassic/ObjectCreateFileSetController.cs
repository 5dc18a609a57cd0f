/*
 * Handles ObjectCreateFileSet records at api/ObjectCreateFileSet by delegating to
 * IObjectCreateFileSetService. GET, GET {id}, PUT and DELETE {id} each pass their arguments and
 * cancellation token through, then return the service's result, cast to JsonResponse?, with status
 * 200. All actions require an authenticated user.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectCreateFileSet
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectCreateFileSetController : ControllerBase
    {
      
      private readonly IObjectCreateFileSetService _objectcreatefilesetService;
      
        #region Constructor

          public ObjectCreateFileSetController(IObjectCreateFileSetService objectcreatefilesetService)
          {
              _objectcreatefilesetService = objectcreatefilesetService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex and pageSize come from the query string, default to 0 and -1, and are
            // interpreted by GetAsync.
            return Ok((JsonResponse?)await _objectcreatefilesetService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsing happens here rather than in model binding, so an id of "x" throws from
            // Int64.Parse.
            return Ok((JsonResponse?)await _objectcreatefilesetService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectCreateFileSetIOModel model, CancellationToken cancellationToken)
        {
            // StoreAsync receives the deserialized body as is, and model validation failures are
            // answered with 400 before this point.
            return Ok((JsonResponse?)await _objectcreatefilesetService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // The id reaches DeleteAsync already bound as a long.
            return Ok((JsonResponse?)await _objectcreatefilesetService.DeleteAsync(id, cancellationToken));
        }       

    }
}
