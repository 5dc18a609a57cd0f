/*
 * Keeps an employee's department link in line with the Department name on the cloud record, and
 * only does so while its transfer option is activated. The department table is read on the first
 * activated call and cached in the instance, and departments created here are added to that cache.
 * Each call changes existEmployee.DepartmentID in place. It returns a DifferenceObject with the
 * old and new department names and also keeps that object in Difference. A name that matches no
 * department produces a new department, which is only added when saveNow is true.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader.EmployeeDependence
{
    internal class DepartmentDependence
    {
        public string PropertyName { get; set; } = "Department";

        /// <summary>
        /// Stays null until the first activated call, and DependenceList exposes this same list.
        /// </summary>
        private List<Department>? departments;
        private readonly IRepository<Department> _departmentRepo;
        private readonly CloudTransferOptionModel _transferOptionModel;

        public DepartmentDependence(IRepository<Department> repository, CloudTransferOptionModel transferOption)
        {
            _departmentRepo = repository;
            _transferOptionModel = transferOption;
        }

        /// <summary>
        /// Returns null when the transfer is off or the employee already has the matching
        /// department.
        /// </summary>
        public DifferenceObject? ManageDependence(Employee existEmployee, CloudEmployeeModel cloudEmployee, bool saveNow, string userId)
        {
            if (!IsActivated)
                return null;

            // Read once per instance, so changes made to the table by anything else afterwards are
            // not seen.
            if (departments == null)
            {
                departments = _departmentRepo.GetAsync(x => true, default).ToList();
            }
            Difference = new DifferenceObject
            {
                State = DifferenceState.Changed,
                Property = PropertyName,
                DisplayValue = existEmployee.FullName()
            };

            //Find Old
            Department? oldDepartment = null;
            // oldDepartment stays null if the stored ID is missing from the cached list.
            if (existEmployee.DepartmentID != null)
            {
                oldDepartment = departments.Find(x => x.DepartmentID == existEmployee.DepartmentID.Value);
            }

            //Remove Connection
            if (string.IsNullOrEmpty(cloudEmployee.Department))
            {
                // The link is cleared only when the old department is found in the cache; a
                // dangling ID is left in place and no difference is reported.
                if (oldDepartment != null)
                {
                    existEmployee.DepartmentID = null;
                    Difference.ExistValue = oldDepartment.DepartmentName;
                }
                else
                {
                    Difference = null;
                }
            }
            else
            {

                // Uses string ==, so the match is exact and case-sensitive: "Sales" does not match
                // "sales", and a new department is built instead.
                var newDepartment = departments.Find(x => x.DepartmentName == cloudEmployee.Department);
                if (newDepartment == null)
                {
                    newDepartment = new Department
                    {
                        DepartmentName = cloudEmployee.Department,
                        Description = "Cloud Import: " + cloudEmployee.Department,
                        LastUpdate = DateTime.Now,
                        LastUpdateUser = userId
                    };
                    // Without saveNow, the department is neither added nor linked, yet the
                    // difference below still reports the change.
                    if (saveNow)
                    {
                        _departmentRepo.Add(newDepartment, true);
                        existEmployee.DepartmentID = newDepartment.DepartmentID;

                        // Cached so a second employee with the same new name reuses this department;
                        // an unsaved one has no ID to link it to.
                        departments.Add(newDepartment);
                    }

                    Difference.ExistValue = oldDepartment?.DepartmentName;
                    Difference.NewValue = cloudEmployee.Department;
                }
                else
                {
                    // Equal IDs mean the employee already has this department, so the call returns
                    // null.
                    if (existEmployee.DepartmentID == newDepartment.DepartmentID)
                    {
                        Difference = null;
                    }
                    else
                    {
                        existEmployee.DepartmentID = newDepartment.DepartmentID;
                        Difference.ExistValue = oldDepartment?.DepartmentName;
                        Difference.NewValue = cloudEmployee.Department;
                    }

                }
            }

            return Difference;
        }
        public bool IsActivated => _transferOptionModel.IsActivated;

        /// <summary>
        /// Replaced on each activated call; an inactive call leaves the earlier value in place.
        /// </summary>
        public DifferenceObject? Difference { get; private set; }

        public List<Department>? DependenceList => departments;
    }
}
