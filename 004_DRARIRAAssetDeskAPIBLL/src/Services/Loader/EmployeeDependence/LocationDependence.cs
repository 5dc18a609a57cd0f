/*
 * Keeps an employee's location link in line with the OfficeLocation value on the cloud record, and
 * only does so while its transfer option is activated. Locations are matched by ShortName against
 * a list read on the first activated call and cached in the instance. Each call changes
 * existEmployee.LocationID in place and returns a DifferenceObject with the old and new short
 * names, which is also kept in Difference. An unmatched name produces a new location named with a
 * "Cloud Import: " prefix. That location is added and cached only when saveNow is true.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader.EmployeeDependence
{
    internal class LocationDependence
    {
        public string PropertyName { get; set; } = "Location";
        private readonly IRepository<Location> _repository;
        private readonly CloudTransferOptionModel _transferOptionModel;

        public LocationDependence(IRepository<Location> repository, CloudTransferOptionModel transferOption)
        {
            _repository = repository;
            _transferOptionModel = transferOption;
        }

        public bool IsActivated => _transferOptionModel.IsActivated;

        /// <summary>
        /// Replaced on each activated call; an inactive call returns null and leaves the earlier
        /// value in place.
        /// </summary>
        public DifferenceObject? Difference { get; private set; }
        /// <summary>
        /// Stays null until the first activated call, so LocationList is also null before then.
        /// </summary>
        private List<Location>? locations;

        public List<Location>? LocationList => locations;

        /// <summary>
        /// Returns null when the transfer is off or the link is unchanged.
        /// </summary>
        public DifferenceObject? ManageDependence(Employee existEmployee, CloudEmployeeModel cloudEmployee, bool saveNow, string userId)
        {
            if (!IsActivated)
                return null;

            if (locations == null)
            {
                locations = _repository.GetAsync(x => true, default).ToList();
            }
            Difference = new DifferenceObject
            {
                State = DifferenceState.Changed,
                Property = PropertyName,
                DisplayValue = existEmployee.FullName()
            };

            Location? oldLocation = null;
            // A stored ID that is not in the cache leaves oldLocation null.
            if (existEmployee.LocationID != null)
            {
                oldLocation = locations.Find(x => x.LocationID == existEmployee.LocationID.Value);
            }

            //Remove Connection
            if (string.IsNullOrEmpty(cloudEmployee.OfficeLocation))
            {
                // A blank OfficeLocation clears the link only when the old location was found;
                // otherwise the call returns null and LocationID stays as it is.
                if (oldLocation != null)
                {
                    existEmployee.LocationID = null;
                    Difference.ExistValue = oldLocation.ShortName;
                }
                else
                {
                    Difference = null;
                }
            }
            else
            {

                // The match is exact on ShortName only; Name1 is never compared.
                var newLocation = locations.Find(x => x.ShortName == cloudEmployee.OfficeLocation);
                if (newLocation == null)
                {
                    newLocation = new Location
                    {
                        ShortName = cloudEmployee.OfficeLocation,
                        Name1 = "Cloud Import: " + cloudEmployee.OfficeLocation,
                        LastUpdate = DateTime.Now,
                        LastUpdateUser = userId
                    };
                    // Without saveNow, the location is neither stored nor linked, but the
                    // difference is still filled in.
                    if (saveNow)
                    {
                        _repository.Add(newLocation, true);
                        existEmployee.LocationID = newLocation.LocationID;

                        // Cached so later employees with the same office location match it rather
                        // than creating another; an unsaved one has no ID to link them to.
                        locations.Add(newLocation);
                    }

                    Difference.ExistValue = oldLocation?.ShortName;
                    Difference.NewValue = cloudEmployee.OfficeLocation;
                }
                else
                {
                    // Equal IDs mean the employee already has this location, so no difference is
                    // reported.
                    if (existEmployee.LocationID == newLocation.LocationID)
                    {
                        Difference = null;
                    }
                    else
                    {
                        existEmployee.LocationID = newLocation.LocationID;
                        Difference.ExistValue = oldLocation?.ShortName;
                        Difference.NewValue = cloudEmployee.OfficeLocation;
                    }

                }
            }

            return Difference;
        }
    }
}
