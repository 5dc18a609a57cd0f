/*
 * Routes CRUD requests for ObjectBookTemp under api/ObjectBookTemp to IObjectBookTempService. The
 * two Get overloads are told apart by their route templates, one with no segment and one with
 * {id}. Each service result is returned as JsonResponse? with status 200, and every caller must be
 * authenticated.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectBookTemp
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectBookTempController : ControllerBase
    {
      
      private readonly IObjectBookTempService _objectbooktempService;
      
        #region Constructor

          public ObjectBookTempController(IObjectBookTempService objectbooktempService)
          {
              _objectbooktempService = objectbooktempService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Paging arguments default to 0 and -1 and are passed on without checks.
            return Ok((JsonResponse?)await _objectbooktempService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed with Int64.Parse, which throws on input like "12a" rather
            // than yielding a model-binding error.
            return Ok((JsonResponse?)await _objectbooktempService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectBookTempIOModel model, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbooktempService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // A long route parameter that cannot be bound triggers the automatic [ApiController]
            // 400 response.
            return Ok((JsonResponse?)await _objectbooktempService.DeleteAsync(id, cancellationToken));
        }       

    }
}
