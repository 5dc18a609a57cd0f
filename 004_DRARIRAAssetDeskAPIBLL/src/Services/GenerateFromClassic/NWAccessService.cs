/*
 * Serves a device's network access entries: paged listing, read by ID, store and delete on the
 * access table, plus a per-device view. That view nests each entry's IPv4 and IPv6 addresses under
 * it. Three repositories are injected, one per table, and only the per-device view uses the two
 * address repositories. Reads by ID and by device catch exceptions and return a failure with the
 * SQLException code. Paging, store and delete let exceptions propagate.
 */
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

			// Total counts all access rows, independent of paging.
			var total = query.Count();

			// -1 disables paging: all rows come back unordered as page 0, with PageSize equal to
			// the total.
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

			// Ordered by ID. For example, pageIndex 0 with pageSize 25 gives rows 1 to 25, and
			// pageIndex 1 gives rows 26 to 50.
			var data = await query.OrderBy(x => x.NWAccessID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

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
				// An unknown ID yields success with null Data.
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
			// A null model, or one that maps to null, skips the write. The response still reports
			// success, carrying the entry's ID or null.
			var nwaccess = model?.ToNWAccess();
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
			// Reports success whether or not any row had this ID.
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
				// These queries are composed but not yet run. Each is filtered by device and read
				// per access entry below, newest address first.
				var nwaccessipaddress_query = _nWAccessIPAddressRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken);
				var nwaccessipaddressV6_query = _nWAccessIPAddressV6Repository.GetAsync(x => x.DeviceID == assetid, cancellationToken);

				// One entry per network card of the device, with its IPv4 and IPv6 address lists.
				var nwaccessIPAddressList = await _nWAccessRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken)
					.Select(nwa => new NWAccess_IPAddressDataIOModel
					{
						NWAccessID = nwa.NWAccessID,
						AssetID = nwa.DeviceID,
						MACAddress = nwa.MACAddress,
						DNSHost = nwa.DNSHost,
						DNSDomain = nwa.DNSDomain,
						WINS1 = nwa.WINS1,
						WINS2 = nwa.WINS2,
						Gateway = nwa.Gateway,
						Descr = nwa.Descr,
						// The flag is stored as text.
						DHCPEnabled = nwa.DHCPEnabled == "True" || nwa.DHCPEnabled == "1",
						DHCPLeaseExpires = nwa.DHCPLeaseExpires,
						DHCPLeaseObtained = nwa.DHCPLeaseObtained,
						DHCPServer = nwa.DHCPServer,
						NodeType = nwa.NodeType,
						DNSSuffixlist = nwa.DNSSuffixlist,
						DNSServerlist = nwa.DNSServerlist,
						DHCPClassID = nwa.DHCPClassID,
						WINSlist = nwa.WINS2 == null ? nwa.WINS1 : nwa.WINS1 + ", " + nwa.WINS2,
						IPAddresses = nwaccessipaddress_query.Where(ip => ip.NWAccessID == nwa.NWAccessID).OrderByDescending(ip => ip.NWAccessIPAddressID)
							.Select(ip => new NWAccess_IPAddressIOModel { IPAddress = ip.IPAddress, SubnetMask = ip.SubnetMask }).ToList(),
						IPAddressesV6 = nwaccessipaddressV6_query.Where(ip => ip.NWAccessID == nwa.NWAccessID).OrderByDescending(ip => ip.NWAccessIPAddressV6ID)
							.Select(ip => new NWAccess_IPAddressV6IOModel { IPAddress = ip.IPAddress, PrefixLength = ip.PrefixLength }).ToList()
					}).ToListAsync();

				// Data is the list of projected items, empty when the device has no access
				// entries.
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = nwaccessIPAddressList
				};
			}
			catch (Exception ex)
			{
				// Every exception type lands here, not only database errors, and each is reported
				// with the SQLException code.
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
