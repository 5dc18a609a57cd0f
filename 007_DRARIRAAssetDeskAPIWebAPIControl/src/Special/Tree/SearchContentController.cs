/*
 * Provides tree search under api/SearchContent. A POST runs a search described by a SearchIOModel,
 * and two GET routes look up a node's parents, either by tree node ID or by a connected node type
 * and ID. Each action checks ModelState first and returns an empty 400 if binding failed;
 * otherwise it answers 200 with the ISearchService result.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Tree;

using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Search class for handling searches
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class SearchContentController : ControllerBase
{
  private readonly ISearchService _searchService;

  /// <summary>
  /// Initializes a new instance of the <see cref="SearchContentController" /> class.
  /// </summary>
  /// <param name="searchService">Service for searches</param>
  public SearchContentController(ISearchService searchService)
  {
    _searchService = searchService;
  }

  [HttpPost("search-tree")]
  public async Task<IActionResult> SearchTree(
      [FromBody] SearchIOModel searchObj,
      CancellationToken cancellationToken)
  {
    // [ApiController] can already reject an invalid model with a problem-details 400 before the
    // action runs. If this branch is reached, it returns a 400 with no body.
    if (!ModelState.IsValid)
    {
      return BadRequest();
    }
    var response = await _searchService.SearchAsync(searchObj, cancellationToken);
    return Ok(response);
  }

  [HttpGet("getParentsById/{treeNodeId}")]
  public async Task<IActionResult> GetParentsById(
      [FromRoute] long treeNodeId,
      CancellationToken cancellationToken)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest();
    }
    var response = await _searchService.GetParents(treeNodeId, cancellationToken);
    return Ok(response);
  }


  /// <summary>
  /// The two GetParentsById overloads are told apart by route segment count, a single ID versus a
  /// type and an ID, and by their C# parameter lists. Since the segments bind as numbers, a
  /// non-numeric segment fails binding as an invalid model instead of throwing.
  /// </summary>
  [HttpGet("getParentsById/{connectedNodeType}/{connectedNodeID}")]
  public async Task<IActionResult> GetParentsById(
      [FromRoute] int connectedNodeType,
      [FromRoute] long connectedNodeID,
      CancellationToken cancellationToken)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest();
    }
    var response = await _searchService.GetParents(connectedNodeType, connectedNodeID, cancellationToken);
    return Ok(response);
  }
}
