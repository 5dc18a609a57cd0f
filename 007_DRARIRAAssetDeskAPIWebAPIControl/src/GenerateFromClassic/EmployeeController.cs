/*
 * Handles employee requests under api/Employee by forwarding them to IEmployeeService: standard
 * paging, lookup, store and delete, plus full-info reads, a select list, a reference lookup and a
 * full-info store. Each action makes a single awaited service call and returns its result with 200
 * OK, so any business rules and failure reporting live in the service and its response object.
 * Routes with literal segments sit beside the "{id}" template, and ASP.NET Core's attribute
 * routing prefers literal segments. As a result, GET api/Employee/GetSelectList reaches
 * GetSelectList rather than Get by id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class EmployeeController : ControllerBase
    {
        private readonly IEmployeeService _employeeService;

        public EmployeeController(IEmployeeService employeeService)
        {
            _employeeService = employeeService;
        }

        /// <summary>
        /// When the query string is absent, pageIndex defaults to 0 and pageSize to -1, and both
        /// are forwarded without checks.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(
            CancellationToken cancellationToken,
            [FromQuery] int pageIndex = 0,
            [FromQuery] int pageSize = -1)
        {
            var response = await _employeeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(response);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The string id is parsed with long.Parse, so non-numeric input throws
            // FormatException.
            var response = await _employeeService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]  EmployeeIOModel model, CancellationToken cancellationToken)
        {
            var response = await _employeeService.StoreAsync(model, cancellationToken);

            return Ok(response);
        }

        /// <summary>
        /// The id is typed long here, so invalid text is rejected by model binding with a 400.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var response = await _employeeService.DeleteAsync(id, cancellationToken);

            return Ok(response);
        }

        #region Full/Special Operations

        /// <summary>
        /// This shares a method name with the parameterless overload below and differs from it by
        /// route and parameters. The "GetFullInfo/" prefix keeps it apart from the plain "{id}"
        /// route.
        /// </summary>
        [HttpGet("GetFullInfo/{id}")]
        public async Task<IActionResult> GetFullInfoList([FromRoute] string id, CancellationToken cancellationToken)
        {
            var response = await _employeeService.GetFullInfoByIdAsync(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        /// <summary>
        /// No id or filter comes from the request, so any restriction of the list is done inside
        /// GetFullInfoListByUserAdminIDAsync.
        /// </summary>
        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            var response = await _employeeService.GetFullInfoListByUserAdminIDAsync(cancellationToken);

            return Ok(response);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var response = await _employeeService.GetSelectListAsync(cancellationToken);

            return Ok(response);
        }

        /// <summary>
        /// "{id}/GetReferences" has two segments and so cannot be confused with "{id}"; the id is
        /// parsed with long.Parse as in the other string-id routes.
        /// </summary>
        [HttpGet("{id}/GetReferences")]
        public async Task<IActionResult> GetReferences([FromRoute] string id, CancellationToken cancellationToken)
        {
            var response = await _employeeService.GetReferences(long.Parse(id), cancellationToken);

            return Ok(response);
        }

        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo([FromBody] EmployeeFullInfoIOModel model, CancellationToken cancellationToken)
        {
            // Only model.BaseInfo is passed to the same StoreAsync used by Put, and other members
            // of the full-info model are not read here.
            var response = await _employeeService.StoreAsync(model.BaseInfo, cancellationToken);

            return Ok(response);
        }

        #endregion
    }
}
