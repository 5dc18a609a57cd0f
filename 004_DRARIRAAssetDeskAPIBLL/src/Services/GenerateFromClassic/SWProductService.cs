/*
 * Serves software product records held per asset: paged and single reads, a store that stamps
 * audit fields before updating, a delete, and two per-asset views, each answer wrapped in a
 * JsonResponse. The two per-asset reads split an asset's products in two. Rows with OSArchitecture
 * or Linux_Kernel set form the operating system view. Rows with both of those null form the
 * installed software list. The OS view projects straight into SWProductOSIOModel inside the query.
 * The software view left-joins the licence catalog for category name and colour, then reshapes the
 * rows into a report model carrying column type codes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWProductService : ISWProductService, IScopedDependency
    {
        private readonly IRepository<SWProduct> _sWProductRepository;
        private readonly IRepository<SWProductCatalog> _sWProductCatalogRepository;
        private readonly IRepository<SWCatalogToObject> _sWCatalogToObjectRepository;
        /// <summary>
        /// Queried only by GetSWByAssetIdAsync, as the right side of its left join for category
        /// data.
        /// </summary>
        private readonly IRepository<SWCatalog> _sWCatalogRepository;
        private readonly IRepository<SWCategory> _sWCategoryRepository;
        private readonly IRepository<HWCard> _hWCardRepository;
        /// <summary>
        /// Gives the user name that StoreAsync writes into both LastUpdateUser and
        /// LastUpdateLogOnUser.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;

        public SWProductService(IRepository<SWProduct> sWProductRepository, IRepository<SWProductCatalog> sWProductCatalogRepository,
            IRepository<SWCatalogToObject> sWCatalogToObjectRepository, IRepository<SWCatalog> sWCatalogRepository, IRepository<SWCategory> sWCategoryRepository,
            IRepository<HWCard> hWCardRepository, ICurrentContextService currentContextService)
        {
            _sWProductRepository = sWProductRepository;
            _sWProductCatalogRepository = sWProductCatalogRepository;
            _sWCatalogToObjectRepository = sWCatalogToObjectRepository;
            _sWCatalogRepository = sWCatalogRepository;
            _sWCategoryRepository = sWCategoryRepository;
            _hWCardRepository = hWCardRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Returns one page of products, or all of them when pageSize is -1; TotalCount is always
        /// the full row count, so callers can work out how many pages there are.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var qry = _sWProductRepository.GetAsync(x => true, cancellationToken);

            // Count runs as its own synchronous query before the page is fetched, so the total and
            // the rows come from two separate round trips.
            var total = qry.Count();
            // -1 means no paging: PageIndex is reported as 0, PageSize as the total, and the rows
            // are read without any OrderBy.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await qry.ToListAsync()).ToSWProductIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            else
            {
                // Ordering by SWProductID keeps Skip and Take repeatable between calls; pageIndex
                // counts from zero, so pageIndex 2 with pageSize 20 skips 40 rows and returns rows
                // 41 to 60.
                var data = await qry.OrderBy(x => x.SWProductID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data.ToSWProductIOModel(),
                    PageIndex = pageIndex,
                    PageSize = pageSize,
                    TotalCount = total
                };
            }
        }

        /// <summary>
        /// A missing ID is not an error: Data is null and IsSuccess stays true; only an exception
        /// from the query yields IsSuccess false, the fixed error code and the exception message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _sWProductRepository.GetAsync(x => x.SWProductID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWProductIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.AltHesapUyariKisaCevapVerilmelidir,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Saves through UpdateAsync, so whether a new row is inserted depends on the repository; a
        /// null model stores nothing and still answers IsSuccess true with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(SWProductIOModel model, CancellationToken cancellationToken)
        {
            var swproduct = model?.ToSWProduct();
            var currentUser = _currentContextService.GetCurrentUserName();

            if (swproduct != null) 
            {                
                // The audit stamp uses local server time, and the same user name fills both user
                // columns, overwriting whatever the incoming model carried.
                swproduct.LastUpdate = DateTime.Now;
                swproduct.LastUpdateUser = currentUser;
                swproduct.LastUpdateLogOnUser = currentUser;
                await _sWProductRepository.UpdateAsync(swproduct, cancellationToken);
            }

            // Data is the SWProductID held on the entity after the update call.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = swproduct?.SWProductID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes by predicate, so an ID with no row is not reported; the response is
            // IsSuccess true in every case that returns.
            await _sWProductRepository.DeleteAsync(x => x.SWProductID == id, cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// assetid is compared with DeviceID; an asset with no products gives an empty list, and
        /// query failures are turned into the same error response as in GetByIdAsync.
        /// </summary>
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                var data = await _sWProductRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = data?.ToSWProductIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.AltHesapUyariKisaCevapVerilmelidir,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// There is no try/catch here, so repository exceptions reach the caller. Data is the OS
        /// product as an SWProductOSIOModel, or null when the asset has none.
        /// </summary>
        public async Task<JsonResponse> GetOSByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            // The operating system is the product that carries the OS fields (architecture or kernel).
            var data = await _sWProductRepository.GetAsync(x => x.DeviceID == assetid && (x.OSArchitecture != null || x.Linux_Kernel != null), cancellationToken)
                .Select(x => new SWProductOSIOModel
                {
                    SWProductID = x.SWProductID, AssetID = x.DeviceID, SWProductCatalogID = x.SWProductCatalogID, ProductKey = x.ProductKey, BuildNo = x.BuildNo,
                    SerialNo = x.SerialNo, IDNumber = x.IDNumber, InstDir = x.InstDir, UninstallString = x.UninstallString, InstDate = x.InstDate, ProductID = x.ProductID,
                    OSArchitecture = x.OSArchitecture, OSReleaseID = x.OSReleaseID, OSDataExecutionProtection = x.OSDataExecutionProtection, TimeZone = x.TimeZone,
                    CountryName = x.CountryName, CodeSet = x.CodeSet, Linux_Firmware = x.Linux_Firmware, Linux_FirmwareVersion = x.Linux_FirmwareVersion,
                    Linux_FirmwareDescription = x.Linux_FirmwareDescription, Linux_Kernel = x.Linux_Kernel, Linux_KernelVersion = x.Linux_KernelVersion,
                    SQLCollation = x.SQLCollation, SQLInstanceName = x.SQLInstanceName, FileSize = x.FileSize,
                    SWProductCatalog_ProductName = x.SWProductCatalog.ProdName, SWProductCatalog_ProductVersion = x.SWProductCatalog.ProdVersion,
                    SWProductCatalog_ProductLanguage = x.SWProductCatalog.ProdLanguage, SWProductCatalog_ProductVendor = x.SWProductCatalog.ProdVendor,
                    SWProductCatalog_DescrAsServicePack = x.SWProductCatalog.Descr
                }).FirstOrDefaultAsync(cancellationToken);
            // No ordering is applied, so if more than one product of the asset has OS fields, the
            // row returned is whichever the database yields first.
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data
            };
        }

        /// <summary>
        /// Its filter is the exact complement of the one in GetOSByAssetIdAsync, so each product of
        /// an asset lands in one view or the other. The join into lstSWCatalog followed by
        /// DefaultIfEmpty is a left join: products whose catalog row has no matching SWCatalog
        /// still appear, just without category values.
        /// </summary>
        public async Task<JsonResponse> GetSWByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            // The installed software without the operating system, as report rows; the category
            // comes from the licence catalog entry that the product catalog row maps to.
            var lstSW = await (from x in _sWProductRepository.GetAsync(x => x.DeviceID == assetid && x.OSArchitecture == null && x.Linux_Kernel == null, cancellationToken)
                               join c in _sWCatalogRepository.GetQuery() on x.SWProductCatalog.SWCatalogID equals c.SWCatalogID into lstSWCatalog
                               from c in lstSWCatalog.DefaultIfEmpty()
                               select new SWProductSWIOModel
                               {
                                   // Unlike the OS model, these rows include LastUpdate and leave
                                   // out the OS, Linux firmware, build and serial fields.
                                   SWProductID = x.SWProductID, AssetID = x.DeviceID, SWProductCatalogID = x.SWProductCatalogID, ProductKey = x.ProductKey, InstDir = x.InstDir,
                                   UninstallString = x.UninstallString, InstDate = x.InstDate, ProductID = x.ProductID, LastUpdate = x.LastUpdate,
                                   SQLCollation = x.SQLCollation, SQLInstanceName = x.SQLInstanceName, FileSize = x.FileSize,
                                   SWProductCatalog_ProductName = x.SWProductCatalog.ProdName, SWProductCatalog_ProductVersion = x.SWProductCatalog.ProdVersion,
                                   SWProductCatalog_ProductLanguage = x.SWProductCatalog.ProdLanguage, SWProductCatalog_ProductVendor = x.SWProductCatalog.ProdVendor,
                                   SWProductCatalog_Descr = x.SWProductCatalog.Descr, SWCategory_CategoryName = c.SWCategory.CategoryName, SWCategory_Color = c.SWCategory.Color
                               }).ToListAsync(cancellationToken);
            // The list goes through a DataTable so that the dynamic rows from ToListDynamic and
            // the column type map from ToDicTypeCode are built from the same columns.
            var dt = lstSW.ToDataTable();
            var data = new RtReportExpandoDataResponseModel { Data = dt.ToListDynamic(), DicColumnTypeCode = dt.ToDicTypeCode() };
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data
            };
        }
    }
}
