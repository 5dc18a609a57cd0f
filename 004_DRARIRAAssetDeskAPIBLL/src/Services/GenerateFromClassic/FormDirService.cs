/*
 * Reads, pages, stores and deletes form directory records through a repository, and every call
 * answers with a JsonResponse. Reads map entities with ToFormDirIOModel, and stores map back with
 * ToFormDir and stamp the current user from ICurrentContextService. GetByTypeAsync filters rows by
 * a field of their related FormType.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public  class FormDirService : IFormDirService, IScopedDependency
    {
		private readonly IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.FormDir> _formDirRepository;
		private readonly ICurrentContextService _currentContextService;

        public FormDirService(IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.FormDir> formDirRepository, ICurrentContextService currentContextService)
		{
			_formDirRepository = formDirRepository;
			_currentContextService = currentContextService;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
			int pageIndex, int pageSize)
		{
		  var query = _formDirRepository.GetAsync(x => true, cancellationToken);
		  // Total of all rows, taken before paging, and reported as TotalCount in both branches.
		  int total = query.Count();

		  // With pageSize -1 every row is returned, PageIndex is reported as 0 and PageSize equals
		  // the total.
		  if (pageSize == -1)
		  {
			var allData = await query.ToListAsync();
			return new JsonResponse()
			{
			  IsSuccess = true,
			  Data = allData.ToFormDirIOModel(),
			  PageIndex = 0,
			  PageSize = total,
			  TotalCount = total
			};
		  }

		  // Rows are ordered by FormDirID so pages do not overlap. For example, pageIndex 3 with
		  // pageSize 5 skips 15 rows and takes rows 16 to 20.
		  var data = await query.OrderBy(x => x.FormDirID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
		  return new JsonResponse()
		  {
			IsSuccess = true,
			Data = data.ToFormDirIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		  };
		}

		/// <summary>
		/// An unknown ID still succeeds with null Data. Only an exception produces IsSuccess false,
		/// with ErrorCode SystemException and the exception message.
		/// </summary>
		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
            try
            {

                var formDir = await _formDirRepository
                .GetAsync(x => x.FormDirID == id, cancellationToken)
                    .FirstOrDefaultAsync();

				var result = formDir?.ToFormDirIOModel();

                return new JsonResponse()
                    {
                        IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception e)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SystemException,
                    Message = e.Message
                };
            }
		}

		/// <summary>
		/// When model is null, nothing is saved and Data is null, but IsSuccess is still true.
		/// Otherwise LastUpdate and both user fields are set before UpdateAsync.
		/// </summary>
		public async Task<JsonResponse> StoreAsync(FormDirIOModel model, CancellationToken cancellationToken)
		{
			var formdir = model?.ToFormDir();
			string currentUser = _currentContextService.GetCurrentUserName();

			if( formdir != null )
			{
				formdir.LastUpdate= DateTime.Now;
				formdir.LastUpdateUser = currentUser;
				formdir.LastUpdateLogOnUser = currentUser;
				await _formDirRepository.UpdateAsync(formdir, cancellationToken);
			}

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = formdir?.FormDirID
			};
		}

		/// <summary>
		/// Success is reported whether or not a row with this ID existed.
		/// </summary>
		public async Task<JsonResponse> DeleteAsync(long id,  CancellationToken cancellationToken)
		{
			await _formDirRepository.DeleteAsync(x => x.FormDirID == id, cancellationToken);

			return new JsonResponse()
			{IsSuccess = true};
		}

		/// <summary>
		/// Returns FormDir rows whose FormType has the given FormTypeType. Rows with no FormType
		/// are left out.
		/// </summary>
		public async Task<JsonResponse> GetByTypeAsync(int formTypeType, CancellationToken cancellationToken)
        {
            var query = _formDirRepository
				.GetAsync(x => true, cancellationToken)
				.Include(x => x.FormType)
				.Where(x => x.FormType != null && x.FormType.FormTypeType == formTypeType);
			var result = await query.ToListAsync();

			return new JsonResponse()
			{ IsSuccess = true, Data = result};
        }
    }
}
