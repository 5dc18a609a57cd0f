/*
 * Publishes contact persons at api/ContactPerson behind [Authorize], with paged and single reads,
 * PUT storage, delete and a GetSelectList read. Every action is a one-call pass-through to
 * IContactPersonService, so routes are fixed here while all data rules live in the service.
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
    public class ContactPersonController : ControllerBase
    {
        private readonly IContactPersonService _contactpersonService;

        public ContactPersonController(IContactPersonService contactpersonService)
        {
            _contactpersonService = contactpersonService;
        }

        [HttpGet]
        public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
        {
            // With no query string, the call becomes GetAsync(token, 0, -1); a request such as
            // ?pageIndex=2&pageSize=25 passes 2 and 25.
            var json = await _contactpersonService.GetAsync(cancellationToken, pageIndex, pageSize);
            return Ok(json);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
        {
            var json = await _contactpersonService.GetByIdAsync(long.Parse(id), cancellationToken);
            return Ok(json);
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody] ContactPersonIOModel model, CancellationToken cancellationToken)
        {
            var json = await _contactpersonService.StoreAsync(model, cancellationToken);
            return Ok(json);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
        {
            var json = await _contactpersonService.DeleteAsync(id, cancellationToken);
            return Ok(json);
        }

        [HttpGet("GetSelectList")]
        public async Task<IActionResult> GetSelectList(CancellationToken cancellationToken)
        {
            // ASP.NET Core routing prefers literal segments over parameters, so the literal
            // segment GetSelectList is matched ahead of the {id} template and this path never
            // reaches Get(id).
            var json = await _contactpersonService.GetSelectListAsync(cancellationToken);
            return Ok(json);
        }

    }
}
