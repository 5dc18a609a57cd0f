/*
 * Exposes two authorized GET endpoints under api/ADW_BotModelImporter that pass bot model export
 * and import straight to the injected importer and return its result with 200 OK.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.GenerateFromClassic;

using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.BotTextAndModel_ImportExport;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;


[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ADW_BotModelImporterController : ControllerBase
{
    private readonly IBotModelImporter _botModelImporter;

    public ADW_BotModelImporterController(IBotModelImporter botModelImporter)
    {
        _botModelImporter = botModelImporter;
    }

    [HttpGet("ExportBotModelFile")]
    public async Task<IActionResult> ExportBotModelFile(CancellationToken cancellationToken)
    {
        var response = await _botModelImporter.ExportBotModelAsync(cancellationToken);
        return Ok(response);
    }

    /// <summary>
    /// Import takes no body or parameters besides the cancellation token, so the request carries
    /// none of the imported data.
    /// </summary>
    [HttpGet("ImportBotModelFile")]
    public async Task<IActionResult> ImportBotModelFile(CancellationToken cancellationToken)
    {
        var response = await _botModelImporter.ImportBotModelAsync(cancellationToken);
        return Ok(response);
    }
}
