/*
 * Groups the contract reports under api/ReportContract: four GET routes that take no input and one
 * POST route that takes a filter dictionary in the body. Each action maps to its own
 * IRtContractService method and returns that result with status 200. Route names drop the methods'
 * Get prefix, so GetContract_Partner answers at api/ReportContract/Contract_Partner.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Controller Class for RtContract
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ReportContractController : ControllerBase
{
  /// <summary>
  /// This single injected service sits behind all five actions.
  /// </summary>
  private readonly IRtContractService _rtContractService;

  /// <summary>
  /// Initializes a new instance of the <see cref="ReportContractController"/> class.
  /// </summary>
  /// <param name="rtContractService">Service for ReportContract</param>
  public ReportContractController(IRtContractService rtContractService)
  {
    _rtContractService = rtContractService;
  }

  [HttpGet("Contract_Partner")]
  public async Task<IActionResult> GetContract_Partner(CancellationToken cancellationToken)
  {
    var response = await _rtContractService.GetContract_PartnerAsync(cancellationToken);
    return Ok(response);
  }

  [HttpGet("Contract_Object")]
  public async Task<IActionResult> GetContract_Object(CancellationToken cancellationToken)
  {
    var response = await _rtContractService.GetContract_ObjectAsync(cancellationToken);
    return Ok(response);
  }

  [HttpGet("Contract_Employee")]
  public async Task<IActionResult> GetContract_Employee(CancellationToken cancellationToken)
  {
    var response = await _rtContractService.GetContract_EmployeeAsync(cancellationToken);
    return Ok(response);
  }

  [HttpGet("Contract_SWLicenses")]
  public async Task<IActionResult> GetContract_SWLicenses(CancellationToken cancellationToken)
  {
    var response = await _rtContractService.GetContract_SWLicensesAsync(cancellationToken);
    return Ok(response);
  }

  /// <summary>
  /// Contract_CashFlow is the only action here with input, so it uses POST to carry the filter as a
  /// JSON body. Each key names a filter, and its value pairs a TypeCode with an untyped object; the
  /// dictionary goes to the service unchanged.
  /// </summary>
  [HttpPost("Contract_CashFlow")]
  public async Task<IActionResult> GetContract_CashFlow([FromBody] Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken)
  {
    var response = await _rtContractService.GetContract_CashFlowAsync(rtFilter, cancellationToken);
    return Ok(response);
  }
}
