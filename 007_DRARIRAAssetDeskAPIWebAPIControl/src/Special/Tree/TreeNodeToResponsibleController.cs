namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Tree;

using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Tree;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

/// <summary>
/// The responsibles of tree nodes (their DeviceMDLogGroup), under api/TreeNodeToResponsible.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class TreeNodeToResponsibleController : ControllerBase
{
  private readonly ITreeNodeToResponsibleService _treeNodeToResponsibleService;

  public TreeNodeToResponsibleController(ITreeNodeToResponsibleService treeNodeToResponsibleService)
  {
    _treeNodeToResponsibleService = treeNodeToResponsibleService;
  }

  [HttpGet("{treenodeid}")]
  public async Task<IActionResult> Get([FromRoute] long treenodeid, CancellationToken cancellationToken)
  {
    return Ok(await _treeNodeToResponsibleService.GetByTreeNodeIdAsync(treenodeid, cancellationToken));
  }

  /// <summary>
  /// PUT, so that the tree node ids travel in the body.
  /// </summary>
  [HttpPut("GetEnBlocResponsible")]
  public async Task<IActionResult> GetEnBlocResponsible([FromBody] List<long> treeNodeIds, CancellationToken cancellationToken)
  {
    return Ok(await _treeNodeToResponsibleService.GetByEnBlocResponsibleAsync(treeNodeIds, cancellationToken));
  }

  [HttpPut("StoreResponsible")]
  public async Task<IActionResult> StoreResponsible([FromBody] DeviceMDLogGroupIOModel model, CancellationToken cancellationToken)
  {
    return Ok(await _treeNodeToResponsibleService.StoreResponsibleAsync([model], cancellationToken));
  }

  [HttpPut("StoreEnBlocResponsible")]
  public async Task<IActionResult> StoreEnBlocResponsible([FromBody] List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken)
  {
    return Ok(await _treeNodeToResponsibleService.StoreResponsibleAsync(model, cancellationToken));
  }
}
