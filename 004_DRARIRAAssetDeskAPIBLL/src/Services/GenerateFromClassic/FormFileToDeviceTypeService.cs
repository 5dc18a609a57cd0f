/*
 * Serves the links between form files and device types through a repository, with a paged listing,
 * lookup by ID, stamped store and delete by ID. GetProtocolDeviceTypeListAsync runs a single
 * query: it expands each link into the device types of its device group and pairs each one with
 * the form type number of the link's form file. It then removes duplicates and casts that number
 * to TypeOfFormType. Each method returns a JsonResponse, and only the lookup by ID converts an
 * exception into a failure response.
 */
using System;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Lifecycle.ObjectHandover;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class FormFileToDeviceTypeService : IFormFileToDeviceTypeService, IScopedDependency
{
    #region Fields

    private readonly IRepository<FormFileToDeviceType> _formFileToDeviceTypeRepository;
    
    private readonly IRepository<FormFile> _formFileRepository;
    
    private readonly IRepository<FormType> _formTypeRepository;
    
    private readonly ICurrentContextService _currentContextService;

    #endregion
    #region Constructor

    /// <summary>
    /// The current context service supplies the user name that StoreAsync stamps on each stored
    /// link.
    /// </summary>
    public FormFileToDeviceTypeService(IRepository<FormFileToDeviceType> formFileToDeviceTypeRepository, IRepository<FormFile> formFileRepository, IRepository<FormType> formTypeRepository, ICurrentContextService currentContextService)
    {
        _formFileToDeviceTypeRepository = formFileToDeviceTypeRepository;
        _formFileRepository = formFileRepository;
        _formTypeRepository = formTypeRepository;
        _currentContextService = currentContextService;
    }

    #endregion
    #region Interface Implementation
    
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _formFileToDeviceTypeRepository.GetAsync(x => true, cancellationToken);

        // The count runs before paging, so TotalCount reflects all links. A pageSize of -1 skips
        // paging and returns every link with PageIndex 0 and PageSize equal to the count.
        var total = query.Count();
        
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToFormFileToDeviceTypeIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Sorting by FormFileToDeviceTypeID keeps pages stable. With pageSize 25, pageIndex 0
        // returns the first 25 links by ID, and pageIndex 1 starts at the 26th.
        var retVal = await query.OrderBy(x => x.FormFileToDeviceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = retVal.ToFormFileToDeviceTypeIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }
    
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // FirstOrDefaultAsync yields null for an unknown ID, which gives a successful response
            // with null Data rather than an error.
            var retVal = await _formFileToDeviceTypeRepository.GetAsync(x => x.FormFileToDeviceTypeID == id, cancellationToken).FirstOrDefaultAsync();
            
            return new JsonResponse
            {
                IsSuccess = true,
                Data = retVal?.ToFormFileToDeviceTypeIOModel()
            };
        }
        catch (Exception ex)
        {
            // The exception message goes back with the BUSINESS_EXCEPTION code and IsSuccess
            // false.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.BUSINESS_EXCEPTION,
                Message = ex.Message
            };
        }
    }
    
    
    public async Task<JsonResponse> StoreAsync(FormFileToDeviceTypeIOModel model, CancellationToken cancellationToken)
    {
        // A null model skips the write and still answers success with null Data.
        var formfiletodevicetype = model?.ToFormFileToDeviceType();
        var logonuser = _currentContextService.GetCurrentUserName();

        if (formfiletodevicetype != null)
        {
            // One user name fills both LastUpdateUser and LastUpdateLogOnUser, and LastUpdate
            // takes local server time, not UTC.
            formfiletodevicetype.LastUpdate = DateTime.Now;
            formfiletodevicetype.LastUpdateUser = logonuser;
            formfiletodevicetype.LastUpdateLogOnUser = logonuser;
            await _formFileToDeviceTypeRepository.UpdateAsync(formfiletodevicetype, cancellationToken, true);
        }
        
        // Data holds the ID read from the entity after UpdateAsync returns.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = formfiletodevicetype?.FormFileToDeviceTypeID
        };
    }
    
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The delete goes by predicate, so an ID with no matching row still ends in a success
        // response.
        await _formFileToDeviceTypeRepository.DeleteAsync(x => x.FormFileToDeviceTypeID == id, cancellationToken, true);
        
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
    
    #endregion
    #region Non Interface Implementation
    
    /// <summary>
    /// Lists one entry per distinct combination of device type and form type. Only links whose
    /// form file is in use are included; a link without a device type covers every type of its
    /// device group.
    /// </summary>
    public async Task<JsonResponse> GetProtocolDeviceTypeListAsync(CancellationToken cancellationToken)
    {
        // Links that share a combination collapse into a single entry, and no count is kept.
        var response = await _formFileToDeviceTypeRepository.GetAsync(
            x => x.FormFile.IsNotInUse != true,
            cancellationToken)

            .SelectMany(x => x.DeviceGroup.DeviceTypes.Where(d => x.DeviceTypeID == null || d.DeviceTypeID == x.DeviceTypeID),
                        (x, d) => new { d.DeviceTypeID, x.FormFile.FormType.FormTypeType })
            .Distinct()
            
            .Select(y => new ProtocolDeviceTypeReponseModel
                        {
                            DeviceTypeID = y.DeviceTypeID,
                            FormType = (TypeOfFormType)y.FormTypeType,
                        }).ToListAsync(cancellationToken);

        
        // Data is the deduplicated list. It is empty when no link has an in-use form file or when
        // no device type matches a link's device group.
        return new JsonResponse
        {
            IsSuccess = true,
            Data = response
        };

    }

    #endregion
}
