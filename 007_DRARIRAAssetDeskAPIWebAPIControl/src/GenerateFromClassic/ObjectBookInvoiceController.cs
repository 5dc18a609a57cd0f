/*
 * Serves ObjectBookInvoice records at api/ObjectBookInvoice, where the [controller] token is the
 * class name without its Controller suffix. Each action forwards its inputs and the request's
 * CancellationToken to the injected IObjectBookInvoiceService. It casts the awaited result to
 * JsonResponse? and returns it with status 200, so outcomes are carried in the body. [Authorize]
 * on the class puts every action here behind authentication.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectBookInvoice
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectBookInvoiceController : ControllerBase
    {
      
      private readonly IObjectBookInvoiceService _objectbookinvoiceService;
      
        #region Constructor

          public ObjectBookInvoiceController(IObjectBookInvoiceService objectbookinvoiceService)
          {
              _objectbookinvoiceService = objectbookinvoiceService;
           }

        #endregion
        
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // When the query string omits them, pageIndex is 0 and pageSize is -1; both reach
            // GetAsync unchanged, and that method decides what they mean.
            return Ok((JsonResponse?)await _objectbookinvoiceService.GetAsync(cancellationToken, pageIndex, pageSize));
        }
        
        
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id is bound as a string and parsed here, so a value such as "abc" or one above
            // Int64.MaxValue throws from Int64.Parse before the service is called.
            return Ok((JsonResponse?)await _objectbookinvoiceService.GetByIdAsync(Int64.Parse(id),cancellationToken));
        }

          
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ObjectBookInvoiceIOModel model, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbookinvoiceService.StoreAsync(model, cancellationToken));
        }
        
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute]long id, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objectbookinvoiceService.DeleteAsync(id, cancellationToken));
        }       

    }
}
