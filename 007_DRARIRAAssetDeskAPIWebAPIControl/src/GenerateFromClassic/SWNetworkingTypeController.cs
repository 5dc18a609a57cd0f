/*
 * Maps HTTP verbs on api/SWNetworkingType onto ISWNetworkingTypeService. GET lists with paging or
 * fetches one record by id, PUT stores a body model, and DELETE removes by id. The controller adds
 * no logic beyond converting route text and wrapping the result in Ok.
 */
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SWNetworkingTypeController :ControllerBase
{
    private readonly ISWNetworkingTypeService _swnetworkingtypeService;
    /// <summary>
    /// The service arrives through dependency injection and is kept in a readonly field, so it
    /// cannot be replaced after construction.
    /// </summary>
    public SWNetworkingTypeController(ISWNetworkingTypeService swnetworkingtypeService)
    {
        _swnetworkingtypeService = swnetworkingtypeService;
    }

    [HttpGet]
    public async Task<IActionResult> Get(CancellationToken cancellationToken,[FromQuery]int pageIndex=0, [FromQuery]int pageSize=-1)
    {
        JsonResponse response = await _swnetworkingtypeService.GetAsync(cancellationToken,pageIndex,pageSize);
        return Ok(response);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get([FromRoute]string id,CancellationToken cancellationToken)
    {
        // A route like api/SWNetworkingType/42 parses to 42L; a value outside the long range
        // throws OverflowException here.
        JsonResponse response = await _swnetworkingtypeService.GetByIdAsync(long.Parse(id),cancellationToken);
        return Ok(response);
    }

    [HttpPut]
    public async Task<IActionResult> Put([FromBody]SWNetworkingTypeIOModel model, CancellationToken cancellationToken)
    {
        JsonResponse response= await _swnetworkingtypeService.StoreAsync(model,cancellationToken);
        return Ok(response);
    }

    [HttpDelete("{id}")]
    public async Task<IActionResult> Delete([FromRoute]long id,CancellationToken cancellationToken)
    {
       JsonResponse response= await _swnetworkingtypeService.DeleteAsync(id,cancellationToken);
        return Ok(response);
    }
}
