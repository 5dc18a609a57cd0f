/*
 * Routes authenticated requests under api/DeviceType to an injected IDeviceTypeService. Besides
 * the paged list, single read, store and delete, it offers a full-info list, the same list
 * filtered by a posted dictionary, and a select list. GetFullInfoList and GetFullInfoListByFilter
 * share one service method and differ only in passing null or the posted filter. Every action
 * returns the service's JsonResponse in a 200 OK.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// Контроллер преобразователя DEVICE_TYPE в DeviceType
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DeviceTypeController : ControllerBase
    {
        /// <summary>
        /// Injected once; all seven actions call through this reference.
        /// </summary>
        private readonly IDeviceTypeService _devicetypeService;

        public DeviceTypeController(IDeviceTypeService devicetypeService)
        {
            _devicetypeService = devicetypeService;
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceType 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // Query values pass through untouched; the defaults 0 and -1 apply when they are
            // omitted.
            JsonResponse response = await _devicetypeService.GetAsync(
                cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения экземпляра сущности DeviceType 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Literal routes such as GetSelectList outrank this {id} template, so GET
            // api/DeviceType/GetSelectList never reaches this long.Parse; a non-numeric id that
            // does reach it throws FormatException.
            JsonResponse response = await _devicetypeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция записи одной записи DeviceType 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<IActionResult> Put([FromBody] DeviceTypeIOModel model,
        CancellationToken cancellationToken)
        {
            // A body that fails model validation gets a 400 from [ApiController] before this
            // service call.
            JsonResponse response = await _devicetypeService.StoreAsync(model, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция удаления сущности DeviceType
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            // Unlike the string id in Get, this long id is checked during binding, so "abc" yields
            // a 400.
            JsonResponse response = await _devicetypeService.DeleteAsync(id, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// The literal segment gives this route priority over {id}, so the two GET routes don't
        /// collide.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            // Passing null as the filter means the service receives no filter entries; the same
            // method serves the filtered POST below.
            JsonResponse response =
                await _devicetypeService.GetFullInfoListByFilterAsync(null,cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Функция получения массива сущностей DeviceType 
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetFullInfoListByFilter")]
        public async Task<IActionResult> GetFullInfoListByFilter([FromBody] Dictionary<string,
            KeyValuePair<TypeCode, object>> rtFilter,
            CancellationToken cancellationToken)
        {
            // Each filter entry maps a string key to a TypeCode paired with a value, exactly as
            // deserialized from the body; no key or type is checked here. POST is used because the
            // filter travels in the request body.
            JsonResponse response = await _devicetypeService.GetFullInfoListByFilterAsync(
                rtFilter, cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// Like GetFullInfoList, this literal route takes precedence over the {id} template.
        /// </summary>
        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // Only the cancellation token is passed; the list's shape is decided by the service.
            JsonResponse response = await _devicetypeService.GetSelectListAsync(cancellationToken);
            return Ok(response);
        }

    }
}
