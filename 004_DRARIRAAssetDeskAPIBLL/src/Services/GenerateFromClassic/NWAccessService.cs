using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Data;

using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	/// <summary>
	/// Manages network access entries and joins them with their IPv4 and IPv6 address rows for one
	/// device.
	/// </summary>
	public class NWAccessService : INWAccessService, IScopedDependency
	{
		private readonly IRepository<NWAccess> _nWAccessRepository;
		private readonly IRepository<NWAccessIPAddress> _nWAccessIPAddressRepository;
		private readonly IRepository<NWAccessIPAddressV6> _nWAccessIPAddressV6Repository;

		public NWAccessService(
			IRepository<NWAccess> nWAccessRepository,
			IRepository<NWAccessIPAddress> nWAccessIPAddressRepository,
			IRepository<NWAccessIPAddressV6> nWAccessIPAddressV6Repository)
		{
			_nWAccessRepository = nWAccessRepository;
			_nWAccessIPAddressRepository = nWAccessIPAddressRepository;
			_nWAccessIPAddressV6Repository = nWAccessIPAddressV6Repository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var query = _nWAccessRepository.GetAsync(x => true, cancellationToken);

			var total = query.Count();

			// pageSize -1 returns every row as page 0; otherwise pageIndex is zero-based.
			if (pageSize == -1)
			{
				return new JsonResponse
				{
					IsSuccess = true,
					Data = (await query.ToListAsync()).ToNWAccessIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			var data = await query.Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse
			{
				IsSuccess = true,
				Data = data.ToNWAccessIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}
		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				var data = await _nWAccessRepository.GetAsync(x => x.NWAccessID == id, cancellationToken).FirstOrDefaultAsync();

				return new JsonResponse()
				{
					IsSuccess = true,
					Data = data?.ToNWAccessIOModel(),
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
		public async Task<JsonResponse> StoreAsync(NWAccessIOModel model, CancellationToken cancellationToken)
		{
			var nwaccess = model?.ToNWAccess();
			// A null model writes nothing and still reports success with null Data.
			if (nwaccess is not null)
			{
				await _nWAccessRepository.UpdateAsync(nwaccess, cancellationToken);
			}

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = nwaccess?.NWAccessID
			};
		}
		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// This method deletes only the access entry; it issues no delete on the address
			// repositories.
			await _nWAccessRepository.DeleteAsync(x => x.NWAccessID == id, cancellationToken);

			return new JsonResponse()
			{
				IsSuccess = true
			};
		}

		public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
		{
			try
			{
				// These queries are composed but not yet run. Each is filtered by device and then
				// inner-joined to access entries, so an address whose NWAccessID has no entry is
				// left out.
				var nwaccessipaddress_query = _nWAccessIPAddressRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken);
				var nwaccessipaddressV6_query = _nWAccessIPAddressV6Repository.GetAsync(x => x.DeviceID == assetid, cancellationToken);

				var nwaccessIPAddressList = await (from nwa in _nWAccessRepository.GetAsync()
												   join nwaip in nwaccessipaddress_query on nwa.NWAccessID equals nwaip.NWAccessID
												   select new NWAccess_IPAddressDataIOModel
												   {
													   // IPv4 rows fill IPAddresses and leave both IPv6
													   // fields empty, so both lists share one shape.
													   NWAccessID = nwa.NWAccessID,
													   NWAccessIPAddressID = nwaip.NWAccessIPAddressID,
													   AccessName = nwa.AccessName,
													   Protocol = nwa.Protocol,
													   IPAddresses = nwaip.IPAddress,
													   IPv6Address = "",
													   FormattedIPv6Address = ""
												   }).OrderByDescending(x => x.NWAccessIPAddressID).ToListAsync();

				var nwaccessIPv6AddressList = await (from nwa in _nWAccessRepository.GetAsync()
													 join nwaip in nwaccessipaddressV6_query on nwa.NWAccessID equals nwaip.NWAccessID
													 select new NWAccess_IPAddressDataIOModel
													 {
														 // NWAccessIPAddressID carries the IPv6 row id here,
														 // so ids from both tables share one field; the
														 // non-empty address field tells which table a row
														 // came from.
														 NWAccessID = nwa.NWAccessID,
														 NWAccessIPAddressID = nwaip.NWAccessIPAddressV6ID,
														 AccessName = nwa.AccessName,
														 Protocol = nwa.Protocol,
														 IPAddresses = "",
														 IPv6Address = nwaip.FullIPAddress,
														 FormattedIPv6Address = nwaip.FormattedIPv6IPAddress
													 }).OrderByDescending(x => x.NWAccessIPAddressID).ToListAsync();

				nwaccessIPv6AddressList ??= new List<NWAccess_IPAddressDataIOModel>();
				// Each list is sorted on its own and appended, not re-sorted: IPv4 ids 7 and 3
				// with IPv6 id 9 come out as 7, 3, 9.
				if (nwaccessIPv6AddressList is not null && nwaccessIPv6AddressList.Any())
					nwaccessIPAddressList = nwaccessIPAddressList.Concat(nwaccessIPv6AddressList).ToList();

				return new JsonResponse()
				{
					IsSuccess = true,
					Data = nwaccessIPAddressList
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
