/*
 * Provides list, single-item, store and delete endpoints for ObjectBookInvoiceItem at
 * api/ObjectBookInvoiceItem. Every action hands its work to IObjectBookInvoiceItemService and
 * sends the service's result, cast to JsonResponse?, back in a 200 OK. The class-level [Authorize]
 * applies to all four actions.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectBookInvoiceItem
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectBookInvoiceItemController : ControllerBase
    {
      
      /// <summary>
      /// Set once by dependency injection in the constructor and shared by every action of this
      /// controller instance.
      /// </summary>
      private readonly IObjectBookInvoiceItemService _objectbookinvoiceitemService;
      
        #region Constructor

          public ObjectBookInvoiceItemController(IObjectBookInvoiceItemService objectbookinvoiceitemService)
          {
              _objectbookinvoiceitemService = objectbookinvoiceitemService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            return Ok((JsonResponse?)await _objectbookinvoiceitemService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse turns "42" into 42L; a non-numeric or overflowing id throws
            // FormatException or OverflowException instead.
            return Ok((JsonResponse?)await _objectbookinvoiceitemService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectBookInvoiceItemIOModel model, CancellationToken cancellationToken)
        {
            // With [ApiController], a body that fails model validation gets an automatic 400
            // response, and StoreAsync is not reached.
            return Ok((JsonResponse?)await _objectbookinvoiceitemService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbookinvoiceitemService.DeleteAsync(id, cancellationToken));
        }       

    }
}
