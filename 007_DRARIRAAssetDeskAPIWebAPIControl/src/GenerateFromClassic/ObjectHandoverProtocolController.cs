/*
 * Offers handover protocols at api/ObjectHandoverProtocol, with the usual paged list, fetch by id,
 * store and delete actions plus several filter-driven POST endpoints. Every action delegates to
 * IObjectHandoverProtocolService, casts the awaited result to JsonResponse? and returns it with
 * status 200. The filter endpoints take a JSON body that maps property names to TypeCode and value
 * pairs and pass that dictionary to the service unchanged. [Authorize] on the class covers every
 * action, including the filter ones.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using DRARIRA.AssetDesk.API.Core.Response;
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The Controller of ObjectHandoverProtocol
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ObjectHandoverProtocolController : ControllerBase
    {

        /// <summary>
        /// Injected through the constructor and used by every action, both the CRUD actions and the
        /// filter actions.
        /// </summary>
        private readonly IObjectHandoverProtocolService _objecthandoverprotocolService;

        #region Constructor

        public ObjectHandoverProtocolController(IObjectHandoverProtocolService objecthandoverprotocolService)
        {
            _objecthandoverprotocolService = objecthandoverprotocolService;
        }

        #endregion

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Default paging of 0 and -1 is forwarded as is to GetAsync.
            return Ok((JsonResponse?)await _objecthandoverprotocolService.GetAsync(cancellationToken, pageIndex, pageSize));
        }


        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Int64.Parse throws on an id that is not a valid 64-bit integer, so no service call
            // is made for it.
            return Ok((JsonResponse?)await _objecthandoverprotocolService.GetByIdAsync(Int64.Parse(id), cancellationToken));
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // A non-numeric {id} fails model binding for long, and [ApiController] returns 400
            // before this line.
            return Ok((JsonResponse?)await _objecthandoverprotocolService.DeleteAsync(id, cancellationToken));
        }
        /// <summary>
        /// The body must match SaveHandoverProtocolIOModel, and with [ApiController] a body that
        /// fails validation is answered with 400 before StoreAsync is reached.
        /// </summary>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] SaveHandoverProtocolIOModel model, CancellationToken cancellationToken)
        {
            return Ok((JsonResponse?)await _objecthandoverprotocolService.StoreAsync(model, cancellationToken));
        }

        /// <summary>
        /// Method used to get Protocol by filter.
        ///  Sample request body :
        ///  {
        ///  PropertyName:[TypeCode,"propertyValue"]
        ///  }
        /// </summary>
        /// <param name="rtFilter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpPost("GetByFilter")]
        public async Task<IActionResult> GetByFilter([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            // Calls GetByFilterAsync with false; the GetByFilterWithChildData route calls the same
            // method with true, and that argument is the only difference between the two.
            return Ok((JsonResponse?)await _objecthandoverprotocolService.GetByFilterAsync(rtFilter, false, cancellationToken));
        }

        /// <summary>
        /// Method used to get Protocol with items by filter.
        ///  Sample request body :
        ///  {
        ///  PropertyName:[TypeCode,"propertyValue"]
        ///  }
        /// </summary>
        /// <param name="rtFilter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpPost("GetByFilterWithChildData")]
        public async Task<IActionResult> GetByFilterChildData([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
        {
            // Clients address this action by its route segment GetByFilterWithChildData, not by
            // the C# name GetByFilterChildData.
            return Ok((JsonResponse?)await _objecthandoverprotocolService.GetByFilterAsync(rtFilter, true, cancellationToken));
        }

        [HttpGet("GetProtocolByRefID/{id}")]
        public async Task<IActionResult> GetProtocolByRefIDAsync([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The route GetProtocolByRefID/{id} has two segments, so it never matches the
            // single-segment {id} route. Its id is parsed with Int64.Parse, which throws for
            // values such as "ref1".
            return Ok((JsonResponse?)await _objecthandoverprotocolService.GetProtocolByRefIDAsync(Int64.Parse(id), cancellationToken));
        }

        /// <summary>
        /// Method used to bring device types for Handover Protocol
        ///  Sample request body :
        ///  {
        ///  PropertyName:[TypeCode,"propertyValue"]
        ///  }
        /// </summary>
        /// <param name="rtFilter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpPost("GetDeviceTypeFormFileByFilter")]
        public async Task<IActionResult> GetDeviceTypeFormFileByFilter([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
=> Ok((JsonResponse?)await _objecthandoverprotocolService.GetProtocol_DeviceTypeFormFile(rtFilter, cancellationToken));


        /// <summary>
        /// SetIsPrinted is a POST that receives only the filter dictionary, not an id. The service
        /// therefore picks the affected records from the property and value pairs in the body.
        /// </summary>
        [HttpPost("SetIsPrinted")]
        public async Task<IActionResult> SetIsPrinted([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
=> Ok((JsonResponse?)await _objecthandoverprotocolService.SetIsPrinted(rtFilter, cancellationToken));
    }
}
