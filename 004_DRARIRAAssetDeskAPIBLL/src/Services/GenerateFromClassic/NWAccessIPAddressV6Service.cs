/*
 * Reads, pages, writes and deletes IPv6 address rows through one injected repository, wrapping
 * each result in a JsonResponse. Reads by ID, by device ID or by access-entry ID catch any
 * exception and report a failure with the SQLException code and the exception message. Paging,
 * storing and deleting let exceptions reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Data;

using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	public class NWAccessIPAddressV6Service : INWAccessIPAddressV6Service, IScopedDependency
	{
		private readonly IRepository<NWAccessIPAddressV6> _nWAccessIPAddressV6Repository;

		public NWAccessIPAddressV6Service(
			IRepository<NWAccessIPAddressV6> nWAccessIPAddressV6Repository)
		{
			_nWAccessIPAddressV6Repository = nWAccessIPAddressV6Repository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var query = _nWAccessIPAddressV6Repository.GetAsync(x => true, cancellationToken);

			// Total counts all rows, independent of the page taken below.
			var total = query.Count();

			// A page size of -1 returns every row in one unordered response, reported as page 0
			// with PageSize equal to the total.
			if (pageSize == -1)
			{
				return new JsonResponse
				{
					IsSuccess = true,
					Data = (await query.ToListAsync()).ToNWAccessIPAddressV6IOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			// Rows are ordered by ID before paging. For example, pageIndex 2 with pageSize 10
			// skips 20 rows and returns rows 21 to 30. An index past the end gives an empty page
			// while TotalCount still reports every row.
			var data = await query.OrderBy(x => x.NWAccessIPAddressV6ID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse
			{
				IsSuccess = true,
				Data = data.ToNWAccessIPAddressV6IOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}
		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// An unknown ID leaves data null, so the response is still a success with null
				// Data.
				var data = await _nWAccessIPAddressV6Repository.GetAsync(x => x.NWAccessIPAddressV6ID == id, cancellationToken).FirstOrDefaultAsync();

				return new JsonResponse()
				{
					IsSuccess = true,
					Data = data?.ToNWAccessIPAddressV6IOModel(),
				};
			}
			catch (Exception ex)
			{
				return new JsonResponse()
				{
					IsSuccess = false,
					ErrorCode = ErrorCodes.SQLException,
					Message = ex.Message
				};
			}
		}
		/// <summary>
		/// Passes the mapped entity to the repository's UpdateAsync and returns its ID. A null
		/// model, or one that maps to null, writes nothing and still reports success with null
		/// Data.
		/// </summary>
		public async Task<JsonResponse> StoreAsync(NWAccessIPAddressV6IOModel model, CancellationToken cancellationToken)
		{
			var nwaccessipaddressv6 = model?.ToNWAccessIPAddressV6();
			if (nwaccessipaddressv6 is not null)
			{
				await _nWAccessIPAddressV6Repository.UpdateAsync(nwaccessipaddressv6, cancellationToken);
			}

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = nwaccessipaddressv6?.NWAccessIPAddressV6ID
			};
		}
		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// Success is reported without checking how many rows matched the ID.
			await _nWAccessIPAddressV6Repository.DeleteAsync(x => x.NWAccessIPAddressV6ID == id, cancellationToken);

			return new JsonResponse()
			{
				IsSuccess = true
			};
		}

		public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
		{
			try
			{
				var data = await _nWAccessIPAddressV6Repository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();

				var result = data?.ToNWAccessIPAddressV6IOModel();

				return new JsonResponse()
				{
					IsSuccess = true,
					Data = result
				};
			}
			catch (Exception ex)
			{
				return new JsonResponse()
				{
					IsSuccess = false,
					ErrorCode = ErrorCodes.SQLException,
					Message = ex.Message
				};
			}
		}


		public async Task<JsonResponse> GetListByNWAccessIdAsync(long nwaccessid, CancellationToken cancellationToken)
		{
			try
			{
				// Same as the device lookup, but filtered by the owning access entry's ID.
				var data = await _nWAccessIPAddressV6Repository.GetAsync(x => x.NWAccessID == nwaccessid, cancellationToken).ToListAsync();

				var result = data?.ToNWAccessIPAddressV6IOModel();

				return new JsonResponse()
				{
					IsSuccess = true,
					Data = result
				};
			}
			catch (Exception ex)
			{
				return new JsonResponse()
				{
					IsSuccess = false,
					ErrorCode = ErrorCodes.SQLException,
					Message = ex.Message
				};
			}
		}

	}
}
