/*
 * Handles country code records under api/MSCountryCode by passing each request, with its
 * cancellation token, to IMSCountryCodeService and returning the service's result unchanged
 * through Ok.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic
{
    /// <summary>
    /// The route segment MSCountryCode comes from the class name with the Controller suffix
    /// removed.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class MSCountryCodeController : ControllerBase
    {
        private readonly IMSCountryCodeService _mscountrycodeService;
        public MSCountryCodeController(IMSCountryCodeService mscountrycodeService)
        {
            _mscountrycodeService = mscountrycodeService;
        }

        /// <summary>
        /// Paging values default to 0 and -1 and are forwarded as given; negative or large values
        /// are not checked here.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            var result = await _mscountrycodeService.GetAsync(cancellationToken, pageIndex, pageSize);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Here the id arrives as a string and is parsed by long.Parse, which throws on
            // non-numeric or out-of-range text.
            var result = await _mscountrycodeService.GetByIdAsync(long.Parse(id), cancellationToken);

            return Ok(result);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] MSCountryCodeIOModel model, CancellationToken cancellationToken)
        {
            var result = await _mscountrycodeService.StoreAsync(model, cancellationToken);

            return Ok(result);
        }

        /// <summary>
        /// Because id is bound as a long, a non-numeric route value produces an automatic 400 from
        /// ApiController.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var result = await _mscountrycodeService.DeleteAsync(id, cancellationToken);

            return Ok(result);
        }
    }
}
