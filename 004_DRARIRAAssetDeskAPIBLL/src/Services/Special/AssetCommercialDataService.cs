/*
 * Reads and saves commercial data for assets: the commercial device record with its finance type,
 * service type and vendor, plus a cost-centre assignment reached through a tree node's log group.
 * A read follows a chain of lookups. It finds the commercial record by device ID, the log group by
 * tree node ID, the device assignment by the log group's assignment ID, and then the cost centre
 * with its company code. The cost centre's VAT exemption rate and the procurement tax rate give
 * the monthly cost and purchase price with tax. The batch read loads each table once and matches
 * rows to assets in memory, and saving updates each commercial record and any matching assignment.
 * Every method catches exceptions and returns an unsuccessful JsonResponse that carries the
 * exception message.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special
{
    public class AssetCommercialDataService : IAssetCommercialDataService, IScopedDependency
    {
        private readonly IRepository<CommercialDevData> _commercialDevDataRepository;
        private readonly IRepository<LogGroup> _logGroupRepository;
        private readonly IRepository<DeviceMDLogGroup> _deviceMDLogGroupRepository;
        private readonly IRepository<CostCenter> _costCenterRepository;

        /// <summary>
        /// Used only in the save path, to stamp the current user name on updated commercial
        /// records.
        /// </summary>
        private ICurrentContextService _currentContextService;

        public AssetCommercialDataService(
            IRepository<CommercialDevData> commercialDevDataRepository,
            IRepository<LogGroup> logGroupRepository,
            IRepository<DeviceMDLogGroup> deviceMDLogGroupRepository,
            IRepository<CostCenter> costCenterRepository,
            ITokenManagerService tokenManagerService,
            ICurrentContextService currentContextService)
        {
            _commercialDevDataRepository = commercialDevDataRepository;
            _logGroupRepository = logGroupRepository;
            _deviceMDLogGroupRepository = deviceMDLogGroupRepository;
            _costCenterRepository = costCenterRepository;
            _currentContextService = currentContextService;
        }


        /// <summary>
        /// Vrátit komerční info podle asset
        /// OPTIMALIZOVANO pomocí INCLUDE
        /// </summary>                
        public async Task<JsonResponse> GetByAssetIDAsync(long assetid, long treenodeid, CancellationToken cancellationToken)
        {
            try
            {
                // The includes load the related device, finance type, service type and vendor, so
                // the mapping methods can read them. Only the first record for the device is used.
                CommercialDevData assetCommercialInfoEnt = await _commercialDevDataRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
                    .Include(x => x.Device)
                    .Include(x => x.FinanceType)
                    .Include(x => x.ServiceType)
                    .Include(x => x.Vendor)
                    .FirstOrDefaultAsync(cancellationToken);

                // With no commercial record the result stays null, and the response still reports
                // success with null Data.
                var assetCommercialInfo = assetCommercialInfoEnt?.ToAssetCommercialIOModel();
                if (assetCommercialInfo != null)
                {
                    assetCommercialInfo.AssetCommercialProcurementInfo = assetCommercialInfoEnt?.ToAssetCommercialProcurementDataIOModel();

                    // The treenodeid argument is matched against LogGroupID, so the tree node is
                    // identified by its log group.
                    var logGroup = await _logGroupRepository.GetAsync(x => x.LogGroupID == treenodeid, cancellationToken).FirstOrDefaultAsync();
                    // The assignment query runs only when a log group was found, because it is
                    // keyed by that log group's DeviceMDLogGroupID.
                    var mDLogGroup = logGroup == null ? null : await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceMDLogGroupID == logGroup.DeviceMDLogGroupID, cancellationToken).FirstOrDefaultAsync();

                    assetCommercialInfo.TreeNodeToCostCenterInfo = mDLogGroup?.ToTreeNodeToCostCenterIOModel();
                    if (assetCommercialInfo.TreeNodeToCostCenterInfo != null)
                    {
                        // An assignment exists only if a log group was found. The fallbacks of 100
                        // percent and physical therefore apply when the log group's own
                        // DevicePercent or IsPhys is null.
                        assetCommercialInfo.TreeNodeToCostCenterInfo.Percent = logGroup?.DevicePercent ?? 100;
                        assetCommercialInfo.TreeNodeToCostCenterInfo.IsPhysical = logGroup?.IsPhys ?? true;

                        // The cost centre is queried only when the assignment names one, and its
                        // company code is loaded with it for the full name below.
                        var costcenter = assetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID == null ? null :
                            await _costCenterRepository.GetAsync(x => x.CostCenterID == assetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterID, cancellationToken).Include(x => x.CompanyCode).FirstOrDefaultAsync();

                        // The cost centre name and description are joined with a space. For
                        // example, "CC100" with "Sales" gives "CC100 Sales", a null description
                        // gives "CC100", and no cost centre gives "".
                        assetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterFullName = costcenter == null ? "" :
                            costcenter.CostCenterName + (costcenter.Description == null ? "" : " " + costcenter.Description);
                        // The company code and name are joined the same way, and the result is
                        // empty when there is no cost centre or company code.
                        assetCommercialInfo.TreeNodeToCostCenterInfo.CompanyCodeFullName = costcenter == null || costcenter.CompanyCode == null || costcenter.CompanyCode == null ? "" :
                           costcenter.CompanyCode.CompanyCodeCode + (costcenter.CompanyCode.CompanyCodeName == null ? "" : " " + costcenter.CompanyCode.CompanyCodeName);

                        assetCommercialInfo.TreeNodeToCostCenterInfo.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;

                        if (assetCommercialInfo?.AssetCommercialProcurementInfo != null)
                        {
                            // The tax rate comes from the procurement info, so both with-tax
                            // values are computed only when that info exists. The cost centre's
                            // exemption rate may be null here.
                            assetCommercialInfo.MonthlyCostsWithTax =
                                ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(assetCommercialInfo?.MonthlyCosts, assetCommercialInfo?.AssetCommercialProcurementInfo?.TaxRate
                                    , assetCommercialInfo?.TreeNodeToCostCenterInfo?.CostCenterVATExemptionRate, true);
                            if (assetCommercialInfo?.AssetCommercialProcurementInfo != null)
                            {
                                assetCommercialInfo.AssetCommercialProcurementInfo.PurchasePriceWithTax =
                                    ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(assetCommercialInfo?.AssetCommercialProcurementInfo?.PurchasePrice, assetCommercialInfo?.AssetCommercialProcurementInfo?.TaxRate
                                        , assetCommercialInfo?.TreeNodeToCostCenterInfo?.CostCenterVATExemptionRate, true);
                            }
                        }
                    }
                }

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = assetCommercialInfo
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Vrátit komerční info podle assetů
        /// </summary>                
        public async Task<JsonResponse> GetEnBlocByAssetIDAsync(List<GetEnBlocIOModel> model, CancellationToken cancellationToken)
        {
            try
            {
                //Kvůli tomu, aby se zavolaly queries jen jednou, načtu Contienty s prvky v id

                var assetIds = model.Select(x => x.AssetID).ToList();
                // DeviceID is nullable, so nulls are filtered out before the cast. Assets with no
                // commercial record are absent from the result entirely.
                var assetCommercialInfoEnts = await _commercialDevDataRepository.GetAsync(x => x.DeviceID != null && assetIds.Contains((long)x.DeviceID), cancellationToken)
                    .Include(x => x.Device)
                    .Include(x => x.FinanceType)
                    .Include(x => x.ServiceType)
                    .Include(x => x.Vendor)
                    .ToListAsync(cancellationToken);

                // Mapped output items are driven by the loaded records, not by the request list,
                // so the response order and count follow the query result.
                var assets = assetCommercialInfoEnts?.ToAssetCommercialIOModel();
                var treeNodeIds = model.Select(x => x.TreeNodeID).ToList();

                // Log groups for all requested tree nodes are loaded in one query instead of once
                // per asset.
                var logGroups = await _logGroupRepository.GetAsync(x => treeNodeIds.Contains(x.LogGroupID), cancellationToken).ToListAsync(cancellationToken);
                var mDLogGroupIDs = logGroups?.Select(x => x.DeviceMDLogGroupID).ToList() ?? new List<int?>();
                // Assignments are fetched by the DeviceMDLogGroupID values of the loaded log
                // groups. Null IDs carried in that list match no row.
                var mDLogGroups = logGroups == null ? null : await _deviceMDLogGroupRepository.GetAsync(x => mDLogGroupIDs.Contains(x.DeviceMDLogGroupID), cancellationToken).ToListAsync(cancellationToken);

                // Cost centre IDs are read from the loaded assignments, the same source the loop
                // below uses for TreeNodeToCostCenterInfo.
                var costcenterIds = mDLogGroups?.Select(x => x.CostCenterID).ToList() ?? new List<int?>();
                // Cost centres for all loaded assignments come in one query with their company
                // codes, for the in-memory lookup inside the loop.
                var costCenters = await _costCenterRepository.GetAsync(x => costcenterIds.Contains(x.CostCenterID), cancellationToken).Include(x => x.CompanyCode).ToListAsync(cancellationToken);
                costCenters = costCenters ?? null;

                if (assets != null)
                {
                    foreach (var asset in assets)
                    {
                        // The procurement info is taken from the first loaded record whose
                        // DeviceID equals this asset's ID.
                        var assetCommercialInfoEnt = assetCommercialInfoEnts?.Where(x => x.DeviceID == asset.AssetID).FirstOrDefault();
                        asset.AssetCommercialProcurementInfo = assetCommercialInfoEnt?.ToAssetCommercialProcurementDataIOModel();

                        // Here the assignment is matched to the asset by its DeviceID, not through
                        // the log group of the tree node given in the request.
                        var mDLogGroup = mDLogGroups?.Where(x => x.DeviceID == asset.AssetID).FirstOrDefault();
                        asset.TreeNodeToCostCenterInfo = mDLogGroup?.ToTreeNodeToCostCenterIOModel();

                        if (asset.TreeNodeToCostCenterInfo != null)
                        {
                            // The log group supplying percent and physical flag is the first one
                            // whose RefID equals the asset ID. If there is none, the defaults of
                            // 100 and true apply.
                            var logGroup = logGroups?.Where(x => x.RefID == asset.AssetID).FirstOrDefault();

                            asset.TreeNodeToCostCenterInfo.Percent = logGroup?.DevicePercent ?? 100;
                            asset.TreeNodeToCostCenterInfo.IsPhysical = logGroup?.IsPhys ?? true;

                            // The cost centre is looked up in the preloaded list rather than
                            // queried, and it is null when the assignment's cost centre was not
                            // loaded.
                            var costcenter = costCenters == null ? null :
                                costCenters.Where(x => x.CostCenterID == asset.TreeNodeToCostCenterInfo.CostCenterID).FirstOrDefault();

                            asset.TreeNodeToCostCenterInfo.CostCenterFullName = costcenter == null ? "" :
                                costcenter.CostCenterName + (costcenter.Description == null ? "" : " " + costcenter.Description);
                            asset.TreeNodeToCostCenterInfo.CompanyCodeFullName = costcenter == null || costcenter.CompanyCode == null || costcenter.CompanyCode == null ? "" :
                               costcenter.CompanyCode.CompanyCodeCode + (costcenter.CompanyCode.CompanyCodeName == null ? "" : " " + costcenter.CompanyCode.CompanyCodeName);

                            asset.TreeNodeToCostCenterInfo.CostCenterVATExemptionRate = costcenter?.VATExemptionRate;

                            if (asset?.AssetCommercialProcurementInfo != null)
                            {
                                // The with-tax values use the same calculation as the single-asset
                                // read, using this asset's procurement tax rate and the matched
                                // cost centre's exemption rate.
                                asset.MonthlyCostsWithTax =
                                    ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(asset?.MonthlyCosts, asset?.AssetCommercialProcurementInfo?.TaxRate,
                                        asset?.TreeNodeToCostCenterInfo?.CostCenterVATExemptionRate, true);
                                if (asset?.AssetCommercialProcurementInfo != null)
                                {
                                    asset.AssetCommercialProcurementInfo.PurchasePriceWithTax =
                                        ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(asset?.AssetCommercialProcurementInfo?.PurchasePrice, asset?.AssetCommercialProcurementInfo?.TaxRate
                                            , asset?.TreeNodeToCostCenterInfo?.CostCenterVATExemptionRate, true);
                                }
                            }
                        }
                    }
                }

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = assets
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }



        /// <summary>
        /// Store asset commercial info
        /// </summary>
        public async Task<JsonResponse> StoreAssetCommercialInfoAsync(List<AssetCommercialIOModel> model, CancellationToken cancellationToken)
        {
            try
            {
                // A null list returns a failure response without touching any data.
                if (model == null) return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = "Model is null"
                };

                // The user name is read once and stamped on every record updated in this call.
                var actUser = _currentContextService.GetCurrentUserName();

                foreach (var item in model)
                {
                    // When AssetID is null, the lookup below is skipped and this empty entity is
                    // used as the base for mapping.
                    CommercialDevData assetCommercialInfoEntity = new CommercialDevData();
                    CommercialDevData updatedAssetCommercialInfoEntity = new CommercialDevData();

                    if (item.AssetID != null)
                       assetCommercialInfoEntity = await _commercialDevDataRepository.GetAsync(x => x.DeviceID == item.AssetID, cancellationToken).FirstOrDefaultAsync(cancellationToken);

                    // This fails only when an AssetID was given but has no commercial record, and
                    // the item has no AssetCommercialDataID either. Items processed earlier in the
                    // loop have already been sent to UpdateAsync.
                    if (assetCommercialInfoEntity == null && item.AssetCommercialDataID == null)
                        return new JsonResponse
                        {
                            IsSuccess = false
                        };

                    // The request item is mapped onto the loaded or empty entity, and a fresh
                    // entity is substituted if the mapping returns null.
                    updatedAssetCommercialInfoEntity = item.ToAssetCommercial(assetCommercialInfoEntity) ?? new CommercialDevData();

                    if (updatedAssetCommercialInfoEntity != null)
                    {
                        // The update time uses local time from DateTime.Now, and the same user
                        // name fills both user fields.
                        updatedAssetCommercialInfoEntity.LastUpdate = DateTime.Now;
                        updatedAssetCommercialInfoEntity.LastUpdateUser = actUser;
                        updatedAssetCommercialInfoEntity.LastUpdateLogOnUser = actUser;
                        await _commercialDevDataRepository.UpdateAsync(updatedAssetCommercialInfoEntity, cancellationToken);

                        // When the request had no asset ID, or had 0, the device ID from the
                        // updated entity is taken so the assignment steps below can refer to the
                        // asset.
                        if (item.AssetID == null || item.AssetID == 0)
                        {
                            item.AssetID = updatedAssetCommercialInfoEntity.DeviceID;
                        }
                    }





                    if (item.AssetID != null &&
                        item.TreeNodeToCostCenterInfo != null)
                    {
                        // An asset ID missing from the assignment info is filled from the item,
                        // which lets the assignment mapping carry the asset ID.
                        if (item.TreeNodeToCostCenterInfo.AssetID == null)
                        {
                            item.TreeNodeToCostCenterInfo.AssetID = item.AssetID;
                        }
                    }

                    // An assignment is looked up only when the item carries assignment info.
                    DeviceMDLogGroup? MDLogGroup = null;
                    if (item.TreeNodeToCostCenterInfo != null)
                    {
                        if (item.TreeNodeToCostCenterInfo.TreeNodeToCostCenterID != null)
                        {
                            // The explicit assignment ID, when present, takes priority over a
                            // lookup by device.
                            MDLogGroup = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceMDLogGroupID == item.TreeNodeToCostCenterInfo.TreeNodeToCostCenterID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                        }
                        else
                        {
                            // Without an assignment ID, the first assignment for the item's device
                            // is used.
                            MDLogGroup = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceID == item.AssetID, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                        }
                    }



                    // Only an existing assignment is updated. If none is found, the assignment
                    // info in the request is not saved.
                    if (MDLogGroup != null)
                    {
                        // The request values are mapped onto the loaded assignment. Only
                        // LastUpdate is stamped here, and no user fields are set.
                        var MDLogGroupEntity = item.TreeNodeToCostCenterInfo?.ToTreeNodeToCostCenter(MDLogGroup);
                        if (MDLogGroupEntity != null)
                        {
                            MDLogGroupEntity.LastUpdate = DateTime.Now;
                            await _deviceMDLogGroupRepository.UpdateAsync(MDLogGroupEntity, cancellationToken);
                        }
                    }
                }

                // Success means every item was processed without an early failure or an exception.
                return new JsonResponse
                {
                    IsSuccess = true
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

    }
}
