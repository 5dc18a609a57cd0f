/*
 * Exposes ObjectBookTempEmployee data at api/ObjectBookTempEmployee through four thin actions.
 * Each action awaits a call on IObjectBookTempEmployeeService with the request's
 * CancellationToken, casts the result to JsonResponse? and returns it in a 200 OK. [Authorize]
 * guards the class as a whole.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectBookTempEmployee
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectBookTempEmployeeController : ControllerBase
    {
      
      private readonly IObjectBookTempEmployeeService _objectbooktempemployeeService;
      
        #region Constructor

          public ObjectBookTempEmployeeController(IObjectBookTempEmployeeService objectbooktempemployeeService)
          {
              // The service instance comes from the DI container; this controller keeps no other
              // state.
              _objectbooktempemployeeService = objectbooktempemployeeService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // With no query parameters, the call becomes GetAsync(token, 0, -1).
            return Ok((JsonResponse?)await _objectbooktempemployeeService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // For an id that does not fit a 64-bit integer, Int64.Parse throws OverflowException;
            // for text that is not a number, it throws FormatException.
            return Ok((JsonResponse?)await _objectbooktempemployeeService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectBookTempEmployeeIOModel model, CancellationToken cancellationToken)
        {
            // [FromBody] reads the JSON into ObjectBookTempEmployeeIOModel, and an invalid model
            // is rejected with 400 by [ApiController].
            return Ok((JsonResponse?)await _objectbooktempemployeeService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbooktempemployeeService.DeleteAsync(id, cancellationToken));
        }       

    }
}
