/*
 * Compares employees from a cloud directory with the stored employees and builds a list of
 * per-property difference records, writing the new or changed rows only when saveNow is set.
 * SavetoDB loads the transfer options and all employees and external-ID links once. It then
 * matches each checked cloud entry to a stored employee with FindEmployee. MapEmployee copies the
 * cloud values onto the tracked entity, and GetDifferences reads the entity's tracked original and
 * current values to report what changed. Department, cost center, location and room are handed to
 * dependence helpers, which are built once per call from the matching transfer options.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.Services.Loader.EmployeeDependence;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using EntityModels = DRARIRA.AssetDesk.API.Model.Entities.Loader;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    using IOModels = DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
    /// <summary>
    /// Repositories come from the constructor and are shared by every method, so FindEmployee's
    /// full-name query and GetDifferences' tracking reads go through the same employee repository
    /// that SavetoDB adds to and updates.
    /// </summary>
    public class CloudEmployeeService : ICloudEmployeeService, IScopedDependency
    {
        private readonly IRepository<Department> _departmentRepo;
        private readonly IRepository<Employee> _empRepo;
        private readonly IRepository<ADInterfacingExternalNumber> _externalNoRepo;
        private readonly IRepository<ADW_CloudTransferOption> _transferOptionsRepo;
        private readonly IRepository<CostCenter> _costCenterRepo;
        private readonly IRepository<Location> _locationRepo;
        private readonly IRepository<Room> _roomRepo;

        public CloudEmployeeService(IRepository<Employee> empRepo, IRepository<ADInterfacingExternalNumber> externalNoRepo, IRepository<ADW_CloudTransferOption> adw_CloudTransferOptionsRepo,
                                    IRepository<Department> departmentRepo, IRepository<CostCenter> costCenterRepo, IRepository<Location> locationRepo, IRepository<Room> roomRepo)
        {
            _empRepo = empRepo;
            _externalNoRepo = externalNoRepo;
            _transferOptionsRepo = adw_CloudTransferOptionsRepo;
            _departmentRepo = departmentRepo;
            _costCenterRepo = costCenterRepo;
            _locationRepo = locationRepo;
            _roomRepo = roomRepo;
        }

        /// <summary>
        /// Save employee to db
        /// </summary>
        public async Task<List<IOModels.DifferenceObject>> SavetoDB(List<IOModels.CloudEmployeeModel> employeeList, long settingId, string userId, bool saveNow)
        {
            // Holds the ADguid of the employee being processed so the Find predicate below can
            // compare against it.
            string? currentExtId = null;
            var diffLst = new List<IOModels.DifferenceObject>();
            try
            {
                var updateUser = userId;
                // Läd die Übertragungsoptionen.
                var transferOptionList = _transferOptionsRepo.GetQuery().ToADW_CloudTransferOptionModel().ToList();
                IOModels.CloudTransferOptionUpdateModel transferOptions = new IOModels.CloudTransferOptionUpdateModel();
                transferOptions.SetItems(transferOptionList);
                DepartmentDependence departmentDependence = new DepartmentDependence(_departmentRepo, transferOptions.TransferDepartment);
                LocationDependence locationDependence = new LocationDependence(_locationRepo, transferOptions.TransferLocation);
                CostCenterDependence costCenterDependence = new CostCenterDependence(_costCenterRepo, transferOptions.TransferCostCenter);
                RoomDependence roomDependence = new RoomDependence(_roomRepo, transferOptions.TransferRoom);
                int? employeeNodeType = (int)ConnectedNodeType.Employee;
                // Hier kann eingestellt werden, welcher Typ von Extern ID genommen wird.
                var adInterfacingType = 3;

                // Every stored employee is loaded once and matched in memory; employees added
                // during this loop are not appended to it.
                var existEmployeeList = _empRepo.GetAsync(x => true, default).ToList();
                // Only links of the interfacing type chosen above with a non-null ExternalID are
                // loaded, so the Equals call at the lookup cannot hit a null.
                var extIdQuery = _externalNoRepo.GetAsync(x => x.ADInterfacingTypeID == adInterfacingType && x.ExternalID != null, default).ToList();

                // Ein schon vorhanden Datei wird gesucht und modifiziert oder ein neue Datei wird angelegt.
                foreach (var adEmployee in employeeList.Where(x => x.IsChecked))
                {
                    // Entries without an ADguid are skipped entirely and produce no difference
                    // record.
                    if (!string.IsNullOrEmpty(adEmployee.ADguid))
                    {
                        // Built fresh for each employee because each branch below appends its own
                        // properties, and a shared list would keep growing across iterations.
                        var propList = new List<System.Linq.Expressions.Expression<Func<Employee, string>>>
                        {
                            // Liste von Eigenschaften. 
                            // Diese werden auf Änderungen überprüft. Nur für diese Eigenschaften wird auch die Eintrag im Protokoll hinzufügen.
                            x => x.UserName,
                            x => x.Name,
                            x => x.Prename,
                        };

                        currentExtId = adEmployee.ADguid;

                        // A hit gives the ConnectedNodeID that FindEmployee tries first, before
                        // any email, username or name matching.
                        var adInterfacing = extIdQuery.Find(x => x.ExternalID.Equals(currentExtId) && x.ADInterfacingTypeID == adInterfacingType && x.ConnectedNodeType == employeeNodeType);

                        var existEmployee = FindEmployee(adEmployee, existEmployeeList, adInterfacing?.ConnectedNodeID, transferOptions);

                        if (existEmployee == null)
                        {
                            // Add new record on database
                            var newEmployee = adEmployee.ToEmployee();
                            newEmployee.LastUpdate = DateTime.Now;
                            newEmployee.LastUpdateUser = updateUser;

                            // The dependence helpers run even when saveNow is false, and in that
                            // case they receive the flag themselves.
                            departmentDependence.ManageDependence(newEmployee, adEmployee, saveNow, updateUser);
                            costCenterDependence.ManageDependence(newEmployee, adEmployee, saveNow, updateUser, transferOptions.AccountingArea);
                            locationDependence.ManageDependence(newEmployee, adEmployee, saveNow, updateUser);
                            roomDependence.ManageDependence(newEmployee, adEmployee, saveNow, updateUser, transferOptions.TransferLocation.IsActivated);

                            if (saveNow)
                            {
                                _empRepo.Add(newEmployee, saveNow);
                                // Uses newEmployee.EmployeeID as it stands after Add, so this line
                                // has to follow the Add call.
                                var exInterfacing = CreateADInterfacing(adEmployee.ADguid, newEmployee.EmployeeID);
                                await _externalNoRepo.AddAsync(exInterfacing, default, saveNow: saveNow);
                            }
                            // Only new records also report ADguid; in the New state,
                            // GetDifferences yields one entry per listed property, so four entries
                            // here.
                            propList.Add(x => x.ADguid);
                            diffLst.AddRange(GetDifferences(newEmployee, propList, IOModels.DifferenceState.New));
                        }
                        else
                        {
                            // Modify record on database
                            propList.Add(x => x.Email);
                            propList.Add(x => x.Mobile);
                            propList.Add(x => x.Fax);
                            propList.Add(x => x.Phone);

                            // An employee matched by email, username or full name has no link yet;
                            // storing one lets the next run find it through the external ID first.
                            if (adInterfacing == null)
                            {
                                var exInterfacing = CreateADInterfacing(adEmployee.ADguid, existEmployee.EmployeeID);
                                if (saveNow)
                                {
                                    await _externalNoRepo.AddAsync(exInterfacing, default, saveNow: saveNow);
                                }
                            }

                            // Must run before GetDifferences so that the tracked current values
                            // differ from the originals for every field the cloud changed.
                            MapEmployee(adEmployee, existEmployee);

                            // Materialised with ToList right away, before the save or Detach
                            // below, while the entity's tracked state still reflects this mapping.
                            List<IOModels.DifferenceObject?> adInfoes = GetDifferences(existEmployee, propList, IOModels.DifferenceState.Changed).ToList();
                            adInfoes.AddWhenNotNull(departmentDependence.ManageDependence(existEmployee, adEmployee, saveNow, updateUser));
                            adInfoes.AddWhenNotNull(costCenterDependence.ManageDependence(existEmployee, adEmployee, saveNow, updateUser, transferOptions.AccountingArea));
                            adInfoes.AddWhenNotNull(locationDependence.ManageDependence(existEmployee, adEmployee, saveNow, updateUser));
                            adInfoes.AddWhenNotNull(roomDependence.ManageDependence(existEmployee, adEmployee, saveNow, updateUser, transferOptions.TransferLocation.IsActivated));

                            if (adInfoes.Count > 0)
                            {
                                diffLst.AddRange(adInfoes);
                            }
                            else
                            {
                                // Add identical record to get correct stat.
                                diffLst.Add(new IOModels.DifferenceObject { State = IOModels.DifferenceState.Identical, Property = "Identical", DisplayValue = existEmployee.FullName(), ObjectId = existEmployee.EmployeeID });
                            }

                            if (saveNow)
                            {
                                existEmployee.LastUpdate = DateTime.Now;
                                existEmployee.LastUpdateUser = updateUser;
                                await _empRepo.UpdateAsync(existEmployee, default, saveNow: true);
                            }
                            else
                            {
                                // When only previewing, the mapped values are detached instead of
                                // saved, so they are not left tracked on the shared repository.
                                _empRepo.Detach(existEmployee);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return diffLst;
        }

        /// <summary>
        /// Find employee
        /// </summary>
        private Employee? FindEmployee(IOModels.CloudEmployeeModel cloudEmployee, List<Employee> list, long? nodeId, IOModels.CloudTransferOptionUpdateModel transferOptions)
        {
            // Match order decides the result: link node ID, then email, then username, then first
            // and last name; each later step runs only while nothing has been found yet.
            Employee? dbEmployee = null;
            if (nodeId.HasValue)
            {
                dbEmployee = list.Find(x => x.EmployeeID == nodeId.Value);
            }

            // is filter enabled for checking logged email
            if (dbEmployee == null && transferOptions.CheckForEmail.IsActivated && !string.IsNullOrEmpty(cloudEmployee.Email))
            {
                // Find returns the first stored employee with that email, so with duplicates the
                // earlier list entry wins.
                dbEmployee = list.Find(x => x.Email == cloudEmployee.Email);
            }

            // is filter enabled for checking logged username
            if (dbEmployee == null && transferOptions.CheckForUserName.IsActivated && !string.IsNullOrEmpty(cloudEmployee.UserName))
            {
                dbEmployee = list.Find(x => x.UserName == cloudEmployee.UserName);
            }

            // is filter enabled for checking logged employee's prename and name
            if (dbEmployee == null && transferOptions.CheckForFullName.IsActivated)
            {
                // Unlike the earlier steps, this match is queried from the repository rather than
                // the preloaded list, so it can filter through Location and Room.
                var query = _empRepo.GetQuery().Where(x => x.Name == cloudEmployee.Name && x.Prename == cloudEmployee.PreName);
                var canUseFilters = true;
                if (transferOptions.UserSameLocation.IsActivated)
                {
                    if (string.IsNullOrEmpty(cloudEmployee.OfficeLocation))
                    {
                        // If the same-location option is on but the cloud entry has no office
                        // location, the full-name match is skipped entirely. For example, Name
                        // "Meyer" with an empty OfficeLocation returns null, and the caller
                        // creates a new employee.
                        canUseFilters = false;
                    }
                    else
                    {
                        query = query.Where(x => x.Location != null && x.Location.ShortName == cloudEmployee.OfficeLocation);
                    }
                }
                if (transferOptions.UserSameRoom.IsActivated)
                {
                    if (string.IsNullOrEmpty(cloudEmployee.Room))
                    {
                        canUseFilters = false;
                    }
                    else
                    {
                        query = query.Where(x => x.Room != null && x.Room.RoomName == cloudEmployee.Room);
                    }
                }
                // Only the first matching row is taken when several employees share the name and
                // any active location or room filter.
                if(canUseFilters) 
                {
                    dbEmployee = query.FirstOrDefault();
                }
            }
            return dbEmployee;
        }

        /// <summary>
        /// Map employee
        /// </summary>
        private void MapEmployee(IOModels.CloudEmployeeModel cloudEmployee, Employee dbEmployee)
        {
            dbEmployee.Email = cloudEmployee.Email;
            // Name falls back to UserName and then to an empty string. For example, Name null with
            // UserName "jdoe" stores "jdoe".
            dbEmployee.Name = cloudEmployee.Name ?? cloudEmployee.UserName ?? string.Empty;
            dbEmployee.Prename = cloudEmployee.PreName;
            dbEmployee.UserName = cloudEmployee.UserName;
            dbEmployee.Fax = cloudEmployee.Fax;
            dbEmployee.Mobile = cloudEmployee.Mobile;
            dbEmployee.Phone = cloudEmployee.Phone;
        }

        /// <summary>
        /// Get differences
        /// </summary>
        private IEnumerable<IOModels.DifferenceObject> GetDifferences(Employee dbEmployee, List<System.Linq.Expressions.Expression<Func<Employee, string>>> propList, IOModels.DifferenceState state)
        {
            // The method is lazy, so nothing is read until the caller enumerates it. In the
            // Changed state, only properties whose tracked entry is modified yield a record, and
            // ExistValue carries the original value.
            foreach (var prop in propList)
            {
                var propEntry = _empRepo.TrackingProperty(dbEmployee, prop);

                if (propEntry.IsModified)
                {
                    yield return new IOModels.DifferenceObject()
                    {
                        State = state,
                        DisplayValue = dbEmployee.FullName(),
                        ObjectId = dbEmployee.EmployeeID,
                        ExistValue = propEntry.OriginalValue,
                        NewValue = propEntry.CurrentValue,
                        Property = propEntry.Metadata.Name
                    };
                }
                else if (state == IOModels.DifferenceState.New)
                {
                    // New records have no prior value, so only NewValue is set, and every listed
                    // property is reported whether or not it counts as modified.
                    yield return new IOModels.DifferenceObject()
                    {
                        State = state,
                        DisplayValue = dbEmployee.FullName(),
                        ObjectId = dbEmployee.EmployeeID,
                        NewValue = propEntry.CurrentValue,
                        Property = propEntry.Metadata.Name
                    };
                }
            }
        }

        /// <summary>
        /// Create AD Interfacing
        /// </summary>
        private ADInterfacingExternalNumber CreateADInterfacing(string externalId, long nodeId)
        {
            // The type ID here must stay equal to adInterfacingType in SavetoDB, because that
            // value filters which links are loaded back on later runs.
            return new ADInterfacingExternalNumber
            {
                ADInterfacingTypeID = 3,
                ConnectedNodeType = (int)ConnectedNodeType.Employee,
                ExternalID = externalId,
                UpdatedAt = DateTime.Now,
                ConnectedNodeID = nodeId
            };
        }
    }
}
