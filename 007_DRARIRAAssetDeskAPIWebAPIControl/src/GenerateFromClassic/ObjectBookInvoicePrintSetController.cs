/*
 * Maps HTTP verbs on api/ObjectBookInvoicePrintSet to IObjectBookInvoicePrintSetService calls. GET
 * without a segment pages the data, GET with {id} fetches one record, PUT stores the JSON body and
 * DELETE with {id} removes a record. Each result is cast to JsonResponse? and wrapped in Ok, and
 * authentication is required throughout.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectBookInvoicePrintSet
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectBookInvoicePrintSetController : ControllerBase
    {
      
      private readonly IObjectBookInvoicePrintSetService _objectbookinvoiceprintsetService;
      
        #region Constructor

          public ObjectBookInvoicePrintSetController(IObjectBookInvoicePrintSetService objectbookinvoiceprintsetService)
          {
              _objectbookinvoiceprintsetService = objectbookinvoiceprintsetService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // ASP.NET Core binds the CancellationToken parameter to the request's abort token, so
            // the service can stop if the client disconnects.
            return Ok((JsonResponse?)await _objectbookinvoiceprintsetService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbookinvoiceprintsetService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectBookInvoicePrintSetIOModel model, CancellationToken cancellationToken)
        {
            // The whole ObjectBookInvoicePrintSetIOModel comes from the JSON body, and the service
            // call decides whether the record is created or updated.
            return Ok((JsonResponse?)await _objectbookinvoiceprintsetService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            // Because id is typed long, [ApiController] answers 400 for a non-numeric route value
            // before this line runs.
            return Ok((JsonResponse?)await _objectbookinvoiceprintsetService.DeleteAsync(id, cancellationToken));
        }       

    }
}
