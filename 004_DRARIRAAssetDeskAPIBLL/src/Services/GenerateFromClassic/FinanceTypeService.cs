/*
 * Reads, pages, stores and deletes finance type records through a repository, and every call
 * answers with a JsonResponse. Read paths map entities to IO models with ToFinanceTypeIOModel. The
 * store path maps back with ToFinanceType and stamps the current user name from
 * ICurrentContextService. GetSelectListAsync returns only ID and name pairs for select boxes.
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
    public  class FinanceTypeService : IFinanceTypeService, IScopedDependency
    {
		private readonly IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.FinanceType> _financeTypeRepository;
		private readonly ICurrentContextService _currentContextService;

        public FinanceTypeService(IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.FinanceType> financeTypeRepository, ICurrentContextService currentContextService)
		{
			_financeTypeRepository = financeTypeRepository;
			_currentContextService = currentContextService;
		}

		/// <summary>
		/// Returns one page of finance types, or every row when pageSize is -1; TotalCount is
		/// always the unpaged row count.
		/// </summary>
		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,
			int pageIndex, int pageSize)
		{
		  var query = _financeTypeRepository.GetAsync(x => true, cancellationToken);
		  // Counted before any Skip or Take, so the client can work out how many pages exist.
		  int total = query.Count();

		  // A pageSize of -1 turns paging off: PageIndex comes back as 0 and PageSize as the
		  // total.
		  if (pageSize == -1)
		  {
			var allData = await query.ToListAsync();
			return new JsonResponse()
			{
			  IsSuccess = true,
			  Data = allData.ToFinanceTypeIOModel(),
			  PageIndex = 0,
			  PageSize = total,
			  TotalCount = total
			};
		  }

		  // Ordering by FinanceTypeID gives Skip a fixed order. With pageIndex 2 and pageSize 10
		  // it skips 20 rows and returns rows 21 to 30.
		  var data = await query.OrderBy(x => x.FinanceTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
		  return new JsonResponse()
		  {
			IsSuccess = true,
			Data = data.ToFinanceTypeIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		  };
		}

		/// <summary>
		/// A missing ID is not an error, because the response succeeds with null Data. An exception
		/// from the query becomes a failed response with SystemException and the exception message.
		/// </summary>
		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
            try
            {

                var financeType = await _financeTypeRepository
                .GetAsync(x => x.FinanceTypeID == id, cancellationToken)
                    .FirstOrDefaultAsync();

				var result = financeType?.ToFinanceTypeIOModel();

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
		/// A null model writes nothing and still reports success with null Data. Otherwise the
		/// audit fields get the local time and the current user before UpdateAsync, and the
		/// FinanceTypeID is returned.
		/// </summary>
		public async Task<JsonResponse> StoreAsync(FinanceTypeIOModel model, CancellationToken cancellationToken)
		{
			var financetype = model?.ToFinanceType();
			string currentUser = _currentContextService.GetCurrentUserName();

			if( financetype != null )
			{
				financetype.LastUpdate= DateTime.Now;
				financetype.LastUpdateUser = currentUser;
				financetype.LastUpdateLogOnUser = currentUser;
				await _financeTypeRepository.UpdateAsync(financetype, cancellationToken);
			}

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = financetype?.FinanceTypeID
			};
		}

		/// <summary>
		/// Deletes by predicate and reports success without checking whether any row matched.
		/// </summary>
		public async Task<JsonResponse> DeleteAsync(long id,  CancellationToken cancellationToken)
		{
			await _financeTypeRepository.DeleteAsync(x => x.FinanceTypeID == id, cancellationToken);

			return new JsonResponse()
			{IsSuccess = true};
		}

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
			// The projection runs inside the query, so only ID and name are read for each row.
			var result = await _financeTypeRepository.GetQuery()
				.Select(financeType => new FinanceTypeSelectListItem()
				{
					FinanceTypeID = financeType.FinanceTypeID,
					FinanceTypeName = financeType.FinanceTypeName
				}).ToListAsync();

            return new JsonResponse()
                {IsSuccess = true, Data = result};
        }


    }
}
