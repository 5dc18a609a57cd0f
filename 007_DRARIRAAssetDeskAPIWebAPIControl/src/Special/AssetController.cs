/*
 * Exposes authorized HTTP endpoints under api/Asset that read and store asset records of several
 * kinds through an injected IAssetService, returning whatever the service produces inside a 200
 * OK. Most kinds follow one pattern: a GET with a single id in the route, a PUT that reads a list
 * of ids from the body, a PUT storing one model and a PUT storing a list. Single-item endpoints
 * wrap their input in a one-element list, so one list-taking service method serves both the single
 * and the batch form. The controller holds no state beyond the service reference and checks
 * nothing itself except parsing route ids.
 */
using DRARIRA.AssetDesk.API.BLL.Services.Special;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Special
{
    /// <summary>
    /// The [controller] token resolves to Asset, and Authorize makes every action in the class
    /// require an authenticated caller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class AssetController : ControllerBase
    {
        /// <summary>
        /// Set once by dependency injection in the constructor; every action delegates its work to
        /// it.
        /// </summary>
        private readonly IAssetService _assetService;

        public AssetController(
            IAssetService assetService)
        {
            _assetService = assetService;
        }

        [HttpGet("test")]
        public async Task<IActionResult> GetTest(CancellationToken cancellationToken)
        {
            // Passes the service result straight through, with no mapping or status selection.
            var response = await _assetService.GetTestAsync(cancellationToken);
            return Ok(response);
        }


        [HttpGet("GetAssetGroupInfo/{id}")]
        public async Task<IActionResult> GetAssetGroupInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // The id arrives as route text and is parsed with long.Parse, so "12a" throws
            // FormatException and a value past long's range throws OverflowException before the
            // service is called; unlike the other lookups, this one passes a single long rather
            // than a list.
            var response = await _assetService.GetAsset_AssetGroupInfoAsync(long.Parse(id), cancellationToken);
            return Ok(response);
        }

        /// <summary>
        /// A PUT rather than a GET, because the ids come as a JSON array in the request body; a
        /// body of [3, 7] asks for both assets in one service call.
        /// </summary>
        [HttpPut("GetEnBlocPcAndServerInfo")]
        public async Task<IActionResult> GetEnBlocPcAndServerInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetPcAndServerInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetPcAndServerInfo/{id}")]
        public async Task<IActionResult> GetPcAndServerInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Route value 42 becomes the list [42], letting the batch lookup answer the single-id
            // case as well.
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetPcAndServerInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StorePcAndServerInfo")]
        public async Task<IActionResult> StorePcAndServerInfo([FromBody] BLL.IOModels.Special.PcAndServerIOModel model, CancellationToken cancellationToken)
        {
            // The single body model is wrapped in a one-element list so the same store method used
            // by the batch endpoint handles it.
            var data = new List<BLL.IOModels.Special.PcAndServerIOModel>() { model };
            var response = await _assetService.StorePcAndServerInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocPcAndServerInfo")]
        public async Task<IActionResult> StoreEnBlocPcAndServerInfo([FromBody] List<BLL.IOModels.Special.PcAndServerIOModel> model, CancellationToken cancellationToken)
        {
            // The body list goes to the service unchanged, whatever its count, including an empty
            // list.
            var response = await _assetService.StorePcAndServerInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetSNMPInfo/{id}")]
        public async Task<IActionResult> GetSNMPInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Same single-to-list wrapping as the PC and server lookup, here for SNMP info.
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetSNMPInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnBlocSNMPInfo")]
        public async Task<IActionResult> GetEnBlocSNMPInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetSNMPInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreSNMPInfo")]
        public async Task<IActionResult> StoreSNMPInfo([FromBody] BLL.IOModels.Special.SNMPIOModel model, CancellationToken cancellationToken)
        {
            // One SNMP model wrapped as a one-element list for the batch store method.
            var data = new List<BLL.IOModels.Special.SNMPIOModel>() { model };
            var response = await _assetService.StoreSNMPInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocSNMPInfo")]
        public async Task<IActionResult> StoreEnBlocSNMPInfo([FromBody] List<BLL.IOModels.Special.SNMPIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreSNMPInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetUnmanagedInfo/{id}")]
        public async Task<IActionResult> GetUnmanagedInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsed id wrapped as a one-element list for the unmanaged-asset lookup.
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetUnmanagedInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnBlocUnmanagedInfo")]
        public async Task<IActionResult> GetEnBlocUnmanagedInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetUnmanagedInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreUnmanagedInfo")]
        public async Task<IActionResult> StoreUnmanagedInfo([FromBody] BLL.IOModels.Special.UnmanagedIOModel model, CancellationToken cancellationToken)
        {
            // Single unmanaged model wrapped for the list-taking store method.
            var data = new List<BLL.IOModels.Special.UnmanagedIOModel>() { model };
            var response = await _assetService.StoreUnmanagedInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocUnmanagedInfo")]
        public async Task<IActionResult> StoreEnBlocUnmanagedInfo([FromBody] List<BLL.IOModels.Special.UnmanagedIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreUnmanagedInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetManagedInfo/{id}")]
        public async Task<IActionResult> GetManagedInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsed id wrapped as a one-element list for the managed-asset lookup.
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetManagedInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnBlocManagedInfo")]
        public async Task<IActionResult> GetEnBlocManagedInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetManagedInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreManagedInfo")]
        public async Task<IActionResult> StoreManagedInfo([FromBody] BLL.IOModels.Special.ManagedAssetIOModel model, CancellationToken cancellationToken)
        {
            // Single managed model wrapped for the list-taking store method.
            var data = new List<BLL.IOModels.Special.ManagedAssetIOModel>() { model };
            var response = await _assetService.StoreManagedInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocManagedInfo")]
        public async Task<IActionResult> StoreEnBlocManagedInfo([FromBody] List<BLL.IOModels.Special.ManagedAssetIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreManagedInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetMobileInfo/{id}")]
        public async Task<IActionResult> GetMobileInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetMobileInfoAsync(param, cancellationToken);

            // Unlike the other single lookups, this one unwraps the list so the caller gets one
            // object instead of an array: with [m1] Data becomes m1; an empty list gives null; and
            // if Data is not a List of MobileIOModel, the as cast yields null and Data is set to
            // null as well.
            if (response.Data != null) response.Data = (response.Data as List<BLL.IOModels.Special.MobileIOModel>)?.FirstOrDefault();

            return Ok(response);
        }

        [HttpPut("GetEnBlocMobileInfo")]
        public async Task<IActionResult> GetEnBlocMobileInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            // The batch form leaves Data as the list the service returned, without the unwrapping
            // done by GetMobileInfo.
            var response = await _assetService.GetMobileInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreMobileInfo")]
        public async Task<IActionResult> StoreMobileInfo([FromBody] BLL.IOModels.Special.MobileIOModel model, CancellationToken cancellationToken)
        {
            var data = new List<BLL.IOModels.Special.MobileIOModel>() { model };
            var response = await _assetService.StoreMobileInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocMobileInfo")]
        public async Task<IActionResult> StoreEnBlocMobileInfo([FromBody] List<BLL.IOModels.Special.MobileIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreMobileInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetChattelInfo/{id}")]
        public async Task<IActionResult> GetChattelInfo([FromRoute] string id, CancellationToken cancellationToken)
        {
            // Parsed id wrapped as a one-element list for the chattel lookup.
            var param = new List<long> { long.Parse(id) };

            var response = await _assetService.GetChattelInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnBlocChattelInfo")]
        public async Task<IActionResult> GetEnBlocChattelInfo([FromBody] List<long> ids, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetChattelInfoAsync(ids, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreChattelInfo")]
        public async Task<IActionResult> StoreChattelInfo([FromBody] BLL.IOModels.Special.ChattelIOModel model, CancellationToken cancellationToken)
        {
            // Single chattel model wrapped for the list-taking store method.
            var data = new List<BLL.IOModels.Special.ChattelIOModel>() { model };
            var response = await _assetService.StoreChattelInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocChattelInfo")]
        public async Task<IActionResult> StoreEnBlocChattelInfo([FromBody] List<BLL.IOModels.Special.ChattelIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreChattelInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetAbstractInfo/{id}/{treenodeid}")]
        public async Task<IActionResult> GetAbstractInfo([FromRoute] string id, [FromRoute] string treenodeid, CancellationToken cancellationToken)
        {
            var param = new List<BLL.IOModels.Special.GetEnBlocIOModel>();
            // This lookup needs two keys, so both route values are parsed and paired:
            // /GetAbstractInfo/5/9 builds one entry with AssetID 5 and TreeNodeID 9; either value
            // failing long.Parse throws before the service runs.
            param.Add(new BLL.IOModels.Special.GetEnBlocIOModel { AssetID = long.Parse(id), TreeNodeID = long.Parse(treenodeid) });

            var response = await _assetService.GetAbstractInfoAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("GetEnBlocAbstractInfo")]
        public async Task<IActionResult> GetEnBlocAbstractInfo([FromBody] List<BLL.IOModels.Special.GetEnBlocIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.GetAbstractInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreAbstractInfo")]
        public async Task<IActionResult> StoreAbstractlInfo([FromBody] BLL.IOModels.Special.AbstractIOModel model, CancellationToken cancellationToken)
        {
            // Single abstract model wrapped in a one-element list for the store method shared with
            // the batch endpoint.
            var data = new List<BLL.IOModels.Special.AbstractIOModel>() { model };
            var response = await _assetService.StoreAbstractInfoAsync(data, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreEnBlocAbstractInfo")]
        public async Task<IActionResult> StoreEnBlocAbstractlInfo([FromBody] List<BLL.IOModels.Special.AbstractIOModel> model, CancellationToken cancellationToken)
        {
            var response = await _assetService.StoreAbstractInfoAsync(model, cancellationToken);
            return Ok(response);
        }

        [HttpGet("GetAssetFormDesign/{id}/{treenodeid}")]
        public async Task<IActionResult> GetAssetFormDesign([FromRoute] string id, [FromRoute] string treenodeid, CancellationToken cancellationToken)
        {
            // Uses the same asset and tree-node pairing as GetAbstractInfo, sent to the
            // form-design lookup as a one-element list.
            var param = new List<BLL.IOModels.Special.GetEnBlocIOModel>();
            param.Add(new BLL.IOModels.Special.GetEnBlocIOModel { AssetID = long.Parse(id), TreeNodeID = long.Parse(treenodeid) });

            var response = await _assetService.GetAssetFormDesignAsync(param, cancellationToken);
            return Ok(response);
        }

        [HttpPut("StoreAssetFormDesign")]
        public async Task<IActionResult> StoreAssetFormDesign([FromBody] BLL.IOModels.Special.AssetFormDesignIOModel model, CancellationToken cancellationToken)
        {
            // Single form-design model wrapped in a one-element list for the list-taking store
            // method.
            var data = new List<BLL.IOModels.Special.AssetFormDesignIOModel>() { model };
            var response = await _assetService.StoreAssetFormDesignAsync(data, cancellationToken);
            return Ok(response);
        }
    }
}
