/*
 * Serves company codes at api/CompanyCode for authenticated callers, passing every request
 * straight to the injected ICompanyCodeService and returning its result with 200 OK. Besides the
 * standard paged list, single fetch, put and delete, it adds full-info, select-list, next-number
 * and code-list reads that take only the cancellation token, and a second put route.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CompanyCodeController : ControllerBase
    {
        private readonly ICompanyCodeService _companycodeService;

        public CompanyCodeController(ICompanyCodeService companycodeService)
        {
            _companycodeService = companycodeService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // pageIndex defaults to 0 and pageSize to -1 when the query omits them; both go to the
            // service unchanged, and the service alone decides how they are read.
            var json = await _companycodeService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var json = await _companycodeService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] CompanyCodeIOModel model, CancellationToken cancellationToken)
        {
            var json = await _companycodeService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {

            // Here id is bound as a long, so a non-numeric segment fails model binding and
            // [ApiController] answers 400 before the action body runs, unlike the string-parsed
            // GET.
            var json = await _companycodeService.DeleteAsync(id, cancellationToken);

            return Ok(json);
        }

        [HttpGet("GetFullInfoList")]
        public async Task<IActionResult> GetFullInfoList(CancellationToken cancellationToken)
        {
            // Only the cancellation token is passed; the call takes no user or filter arguments
            // from the request.
            var json = await _companycodeService.GetFullInfoListByUserAdminIDAsync(cancellationToken);
            return Ok(json);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            var json = await _companycodeService.GetSelectListAsync(cancellationToken);
            return Ok(json);
        }


        /// <summary>
        /// StoreFullInfo calls the same StoreAsync as Put, so the two routes store a model
        /// identically; without an explicit [FromBody], [ApiController] still binds the complex
        /// CompanyCodeIOModel from the request body.
        /// </summary>
        [HttpPut("StoreFullInfo")]
        public async Task<IActionResult> StoreFullInfo(CompanyCodeIOModel model, CancellationToken cancellationToken)
        {
            var json = await _companycodeService.StoreAsync(model, cancellationToken);

            return Ok(json);
        }

        [HttpGet("GetNextNumber")]
        public async Task<IActionResult> GetNextNumber(CancellationToken cancellationToken)
        {
            var json = await _companycodeService.GetNextNumberAsync(cancellationToken);
            return Ok(json);
        }

        [HttpGet("GetCompanyCodesList")]
        public async Task<IActionResult> GetCompanyCodesList(CancellationToken cancellationToken)
        {
            var json = await _companycodeService.GetCompanyCodesListAsync(cancellationToken);
            return Ok(json);
        }

    }
}
