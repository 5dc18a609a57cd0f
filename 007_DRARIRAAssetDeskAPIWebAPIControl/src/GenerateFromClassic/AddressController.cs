namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;


[Route("api/[controller]")]
[ApiController]
[Authorize]
public class AddressController : ControllerBase
{
    private readonly IAddressService _addressService;

    public AddressController(IAddressService addressService)
    {
        _addressService = addressService;
    }

    /// <summary>
    /// Paging values go to the service unchanged; pageSize -1 is the default when no size is given.
    /// </summary>
    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken, [FromQuery] int pageIndex = 0,
        [FromQuery] int pageSize = -1)
    {
        var response = await _addressService.GetAsync(cancellationToken, pageIndex, pageSize);
        return Ok(response);
    }

    /// <summary>
    /// Gets the specified identifier.
    /// </summary>
    /// <param name="id">The address identifier.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>IActionResult.</returns>
    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute] string id, CancellationToken cancellationToken)
    {
        // The id comes in as a string and is parsed here, so a non-numeric id throws instead of
        // failing model binding.
        var response = await _addressService.GetByIdAsync(long.Parse(id), cancellationToken);
        return Ok(response);
    }

    /// <summary>
    /// Puts the address.
    /// </summary>
    /// <param name="model">The address.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>IActionResult.</returns>
    [HttpPut]
    public async Task<IActionResult> Put([FromBody] AddressIOModel model, CancellationToken cancellationToken)
    {
        var response = await _addressService.StoreAsync(model, cancellationToken);
        return Ok(response);
    }

    /// <summary>
    /// Deletes an address from the database
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute] long id, CancellationToken cancellationToken)
    {
        var response = await _addressService.DeleteAsync(id, cancellationToken);
        return Ok(response);
    }
}
