/*
 * Serves UserChangeHistory records on api/UserChangeHistory for authenticated callers: paged
 * listing, lookup and deletion by id, single store by PUT, and POST routes for batch storing and
 * filtered lookup. Every action forwards to the service with the request's cancellation token and
 * returns its result as 200 OK.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;


using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class UserChangeHistoryController(IUserChangeHistoryService userchangehistoryService): ControllerBase
{
    private readonly IUserChangeHistoryService _userchangehistoryService = userchangehistoryService;

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0, [FromQuery] int pageSize = -1)
    {
        return Ok(await _userchangehistoryService.GetAsync(cancellationToken, pageIndex, pageSize));
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // A non-numeric id makes long.Parse throw FormatException in the action itself, before
        // GetByIdAsync is called.
        return Ok(await _userchangehistoryService.GetByIdAsync(long.Parse(id), cancellationToken));
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody] UserChangeHistoryIOModel model, CancellationToken cancellationToken)
    {
        return Ok(await _userchangehistoryService.StoreAsync(model, cancellationToken));
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        return Ok(await _userchangehistoryService.DeleteAsync(id, cancellationToken));
    }

	/// <summary>
	/// Posts to api/UserChangeHistory/StoreAsList; the whole list goes to StoreAsListAsync in one
	/// call, so an empty array is forwarded as is.
	/// </summary>
	[HttpPost("StoreAsList")]
	public async Task<IActionResult> StoreAsList([FromBody] List<UserChangeHistoryIOModel> model, CancellationToken cancellationToken)
	{
		return Ok(await _userchangehistoryService.StoreAsListAsync(model, cancellationToken));
	}

	/// <summary>
	/// Filter criteria travel in the POST body, keyed by string, and each value is paired with a
	/// System.TypeCode that tags its type before GetByFilterAsync receives it.
	/// </summary>
	[HttpPost("GetByFilter")]
	public async Task<IActionResult> GetByFilter([FromBody] Dictionary<string, KeyValuePair<System.TypeCode, object>> rtFilter, CancellationToken cancellationToken)
	{
		return Ok(await _userchangehistoryService.GetByFilterAsync(rtFilter, cancellationToken));
	}
}
