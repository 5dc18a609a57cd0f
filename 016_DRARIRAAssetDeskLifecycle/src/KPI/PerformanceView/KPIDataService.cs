/*
 * Loads asset KPI rows from the `kpi` REST endpoints through an authenticated client and maps each
 * row into a `KPIData` for the KPI view, as either the current snapshot or the stored history.
 * Both fetch methods use the same row mapping, which puts the localized "none" text in place of
 * empty strings. On an unsuccessful response they return an empty list and keep the server message
 * in `errorMessage`. Randomly generated mock data is also provided: 2000 current rows and an
 * 11-month history built from them, both created once when the type is initialized.
 */
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.Logging;
using DRARIRA.Blazor.KPIView.Enums;
using DRARIRA.Blazor.KPIView.Interfaces;
using DRARIRA.Blazor.KPIView.Model;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Lifecycle.KPI.PerformanceView
{
    #region class KPIDataService
    public class KPIDataService : IKPIDataService
    {
        private ApiHttpClientFactory _apiHttpClient;
        /// <summary>
        /// Holds the `Message` of the latest unsuccessful response; it is not cleared by a later
        /// success or by an exception.
        /// </summary>
        protected string errorMessage;
        public KPIDataService(ApiHttpClientFactory apiHttpClient)
        {
            _apiHttpClient = apiHttpClient;
        }
        public async Task<List<KPIData>?> CreateDataAsync()
        {
            try
            {
                var client = await _apiHttpClient.GetAuthenticatedClient();
                // The request task is not awaited here; the pending task is handed to the
                // factory's `GetFromJsonAsync` below.
                var httpResponse = client.GetAsync($"kpi/GetReportAssetKPI");

                var result = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<API.BLL.IOModels.Special.KPI.RtAssetKPIIOModel>?>>(httpResponse);

                // The `== true` comparison also rejects a null response; if `Data` is null the
                // `Select` chain yields null, so the method then returns null rather than an empty
                // list.
                if (result?.IsSuccess == true)
                    return await Task.FromResult(
                        result?.Data?.Select(row => new KPIData
                        {
                            Age = row.KPI_AgeInMonth.HasValue ? row.KPI_AgeInMonth : null,
                            AuditState = (KPIDataState?)row.KPI_StateAudit,
                            CompanyCode = string.IsNullOrEmpty(row.CompanyCodeName) ? Resources.KPIRESX.txtNone
                        : row.CompanyCodeCode + (row.CompanyCodeName == string.Empty ? string.Empty : " " + row.CompanyCodeName),
                            CostCenter = string.IsNullOrEmpty(row.CostCenterDescription) ? Resources.KPIRESX.txtNone
                        : row.CostCenterName + (row.CostCenterDescription == string.Empty ? string.Empty : " " + row.CostCenterDescription) + " ("
                            + row.CompanyCodeName + ")",
                            InventoryState = (KPIDataState?)row.KPI_StateInventory,
                            Location = string.IsNullOrEmpty(row.Location) ? Resources.KPIRESX.txtNone : row.Location,
                            MaintenanceState = (KPIDataState?)row.KPI_StateMaintenance,
                            ObjectType = string.IsNullOrEmpty(row.AssetTypeName) ? Resources.KPIRESX.txtNone : row.AssetTypeName,
                            WarrantyState = (KPIDataState?)row.KPI_StateWarranty,
                            CreateDate = DateTime.Now
                        }).ToList());
                else
                {
                    errorMessage = result?.Message;
                    return new List<KPIData>();
                }
            }
            catch (Exception mex) 
            {
                // Exceptions are logged to file and turned into an empty list, so callers never
                // see them.
                LogToFileAssetDeskLifecycle.LOGFILE._LogToFile(mex);
                return new List<KPIData>(); 
            }
        }

        public async Task<List<KPIData>?> GetDataHistoryAsync()
        {
            try
            {
                var client = await _apiHttpClient.GetAuthenticatedClient();
                var httpResponse = client.GetAsync($"kpi/GetReportAssetKPIHistory");

                var result = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<API.BLL.IOModels.Special.KPI.RtAssetKPIIOModel>?>>(httpResponse);

                if (result?.IsSuccess == true)
                    return await Task.FromResult(
                        result?.Data?.Select(row => new KPIData
                        {
                            Age = row.KPI_AgeInMonth.HasValue ? row.KPI_AgeInMonth : null,
                            AuditState = (KPIDataState?)row.KPI_StateAudit,
                            CompanyCode = string.IsNullOrEmpty(row.CompanyCodeName) ? Resources.KPIRESX.txtNone
                        : row.CompanyCodeCode + (row.CompanyCodeName == string.Empty ? string.Empty : " " + row.CompanyCodeName),
                            CostCenter = string.IsNullOrEmpty(row.CostCenterDescription) ? Resources.KPIRESX.txtNone
                        : row.CostCenterName + (row.CostCenterDescription == string.Empty ? string.Empty : " " + row.CostCenterDescription) + " ("
                            + row.CompanyCodeName + ")",
                            InventoryState = (KPIDataState?)row.KPI_StateInventory,
                            Location = string.IsNullOrEmpty(row.Location) ? Resources.KPIRESX.txtNone : row.Location,
                            MaintenanceState = (KPIDataState?)row.KPI_StateMaintenance,
                            ObjectType = string.IsNullOrEmpty(row.AssetTypeName) ? Resources.KPIRESX.txtNone : row.AssetTypeName,
                            WarrantyState = (KPIDataState?)row.KPI_StateWarranty,
                            CreateDate = row.CreateDate
                        }).ToList());
                else
                {
                    // Same contract as the snapshot call, except that the catch below returns an
                    // empty list without logging.
                    errorMessage = result?.Message;
                    return new List<KPIData>();
                }
            }
            catch{ return new List<KPIData>(); }
        }

        #region MocData

        public async Task<List<KPIData>?> GetMOCKDataAsync()
        {
            // Returns the shared static list itself, so every caller gets the same instances, and
            // each call restamps their `CreateDate` to now.
            if (await Task.FromResult(_MocData) is { } data)
            {
                foreach (var kpiData in data)
                {
                    kpiData.CreateDate = DateTime.Now;
                }
                return data;
            }
            return null;
        }

        public async Task<List<KPIData>?> GetMOCKDataHistoryAsync()
        {
            // The history dates are fixed at type initialization and are not restamped here.
            return await Task.FromResult(_MocDataHistory);
        }

        /// <summary>
        /// Repeated entries weight the random pick; for example "PC" is drawn with probability 3
        /// out of 11.
        /// </summary>
        private static readonly string[] _objectTypes = { "PC", "Monitor", "PC", "Monitor", "PC", "Monitor", "Server", "Mobile", "Linux", "Notebook", "Notebook" };
        private static readonly string[] _costCenters = { "Lager", "EDV", "EDV", "EDV", "Serkretariat", "Administration" };
        private static readonly string[] _locations = { "Nürnberg", "Nürnberg", "Nürnberg", "Eltville" };
        private static readonly string[] _companyCodes = { "C101010", "C101010", "C42069" };
        /// <summary>
        /// Static initializers run in textual order, so the arrays above exist before
        /// `CreateMOCKData` reads them, and `_MocData` exists before `CreateMOCKDataHistory` reads
        /// it.
        /// </summary>
        private static readonly List<KPIData> _MocData = CreateMOCKData();
        private static readonly List<KPIData> _MocDataHistory = CreateMOCKDataHistory();

        private static List<KPIData> CreateMOCKData()
        {
            var rng = new Random();
            return Enumerable.Range(1, 2000).Select(index => new KPIData
            {
                ObjectType = _objectTypes[rng.Next(_objectTypes.Length)],
                CostCenter = _costCenters[rng.Next(_costCenters.Length)],
                Location = _locations[rng.Next(_locations.Length)],
                CompanyCode = _companyCodes[rng.Next(_companyCodes.Length)],
                Age = rng.Next(2) == 1 ? CalcYearDiff(DateTime.Now.AddMonths(-rng.Next(12, 120)), DateTime.Now) : (int?)null,
                AuditState = (KPIDataState)rng.Next(-1, 3),
                InventoryState = (KPIDataState)rng.Next(-1, 3),
                WarrantyState = (KPIDataState)rng.Next(3),
                MaintenanceState = (KPIDataState)rng.Next(3),
                CreateDate = DateTime.Now
            }).ToList();
        }

        /// <summary>
        /// Adds the elapsed span to 0001-01-01 and subtracts one from the year, giving full elapsed
        /// years. For example, 400 days lands in year 2 and returns 1. `begin` must not be after
        /// `end`, since a negative span before year 1 throws.
        /// </summary>
        private static int CalcYearDiff(DateTime begin, DateTime end)
        {
            var duration = end - begin;
            var diff = new DateTime(1, 1, 1) + duration;
            return diff.Year - 1;
        }

        private static List<KPIData>? CreateMOCKDataHistory()
        {
            // This is only null if `_MocData` were declared after `_MocHistory`, in which case the
            // history would be null.
            if (_MocData is null)
            {
                return null;
            }
            var rng = new Random();

            var result = new List<KPIData>();
            // Builds eleven earlier monthly snapshots from each current row.
            for (var monthOffset = 1; monthOffset <= 11; ++monthOffset)
            {
                foreach (var kpiData in _MocData)
                {
                    var amount = 1;
                    // A draw of 0 skips the row for that month (`continue` moves on to the next
                    // `kpiData`). A draw of 1 or 2 adds one copy and 3 adds two, which averages
                    // one copy per row and about 2000 rows per month.
                    var rndVal = rng.Next(4);
                    switch (rndVal)
                    {
                        case 1:
                        case 2:
                            amount = 1;
                            break;
                        case 3:
                            amount = 2;
                            break;
                        case 0:
                            continue;
                    }
                    for (var amountIndex = 0; amountIndex < amount; ++amountIndex)
                    {
                        result.Add
                            (
                                new KPIData
                                {
                                    ObjectType = kpiData.ObjectType,
                                    CostCenter = kpiData.CostCenter,
                                    Location = kpiData.Location,
                                    CompanyCode = kpiData.CompanyCode,
                                    Age = kpiData.Age.HasValue ? kpiData.Age - (monthOffset / 12) : null,
                                    AuditState = (KPIDataState)rng.Next(-1, 3),
                                    InventoryState = (KPIDataState)rng.Next(-1, 3),
                                    WarrantyState = (KPIDataState)rng.Next(3),
                                    MaintenanceState = (KPIDataState)rng.Next(3),
                                    CreateDate = kpiData.CreateDate.AddMonths(-monthOffset)
                                }
                            );
                    }
                }
            }
            return result;
        }
        #endregion MocData
    }

    #endregion class KPIDataService
}
