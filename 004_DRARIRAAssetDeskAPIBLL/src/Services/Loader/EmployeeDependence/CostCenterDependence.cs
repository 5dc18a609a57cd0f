/*
 * Keeps an employee's cost-center link in line with the CostCenter name on the cloud record, and
 * only does so while the transfer option given at construction is activated. The cost-center table
 * is read on the first activated call and cached in the instance, so one instance can serve many
 * employees and see cost centers it created earlier. ManageDependence changes
 * existEmployee.CostCenterID in place and returns the change as a DifferenceObject, which it also
 * keeps in Difference. When the account option is active, its AttributeName is read as a company
 * code. That code narrows the name match and is stamped on any cost center created here.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader.EmployeeDependence
{
    internal class CostCenterDependence
    {
        public string PropertyName { get; set; } = "CostCenter";
        private readonly IRepository<CostCenter> _repository;
        private readonly CloudTransferOptionModel _transferOptionModel;

        public CostCenterDependence(IRepository<CostCenter> repository, CloudTransferOptionModel transferOption)
        {
            _repository = repository;
            _transferOptionModel = transferOption;
        }

        public bool IsActivated => _transferOptionModel.IsActivated;

        /// <summary>
        /// Holds the result of the latest activated call; an inactive call returns null before
        /// reaching it and leaves it unchanged.
        /// </summary>
        public DifferenceObject? Difference { get; private set; }
        /// <summary>
        /// Stays null until the first activated call, so CostCenterList is also null before then.
        /// </summary>
        private List<CostCenter>? costCenters;

        public List<CostCenter>? CostCenterList => costCenters;

        /// <summary>
        /// Returns null when the transfer is off or nothing changed; otherwise a difference with
        /// the old and new name.
        /// </summary>
        public DifferenceObject? ManageDependence(Employee existEmployee, CloudEmployeeModel cloudEmployee,
            bool saveNow, string userId, CloudTransferOptionModel accountOption)
        {
            if (!IsActivated)
                return null;

            if (costCenters == null)
            {
                costCenters = _repository.GetAsync(x => true, default).ToList();
            }
            Difference = new DifferenceObject
            {
                State = DifferenceState.Changed,
                Property = PropertyName,
                DisplayValue = existEmployee.FullName()
            };
            // Stays 0 when the account option is off or AttributeName is not an integer, because
            // TryParse writes 0 on failure. For example, "12" gives 12 and "abc" gives 0.
            var companyCodeId = 0;
            if (accountOption.IsActivated)
            {
                int.TryParse(accountOption.AttributeName, out companyCodeId);
            }

            CostCenter? oldCostCenter = null;
            // oldCostCenter can still be null when the stored ID is not found in the cached list.
            if (existEmployee.CostCenterID != null)
            {
                oldCostCenter = costCenters.Find(x => x.CostCenterID == existEmployee.CostCenterID.Value);
            }

            //Remove Connection
            if (string.IsNullOrEmpty(cloudEmployee.CostCenter))
            {
                // A blank cloud value clears the link only when the old cost center was found;
                // otherwise no difference is reported and CostCenterID stays as it is.
                if (oldCostCenter != null)
                {
                    existEmployee.CostCenterID = null;
                    Difference.ExistValue = oldCostCenter.CostCenterName;
                }
                else
                {
                    Difference = null;
                }
            }
            else
            {

                // With company code 12, a "Sales" row under company 7 or with no company does not
                // match, because a null CompanyCodeID reads as 0. A new "Sales" cost center is
                // then built for company 12.
                var newCostCenter = companyCodeId == 0
                    ? costCenters.Find(x => x.CostCenterName == cloudEmployee.CostCenter)
                    : costCenters.Find(x => x.CostCenterName == cloudEmployee.CostCenter &&
                                           x.CompanyCodeID.GetValueOrDefault() == companyCodeId);
                if (newCostCenter == null)
                {
                    newCostCenter = new CostCenter
                    {
                        CostCenterName = cloudEmployee.CostCenter,
                        Description = "Cloud Import: " + cloudEmployee.CostCenter,
                        LastUpdate = DateTime.Now,
                        CompanyCodeID = companyCodeId <= 0 ? null : companyCodeId,
                        LastUpdateUser = userId
                    };
                    // Without saveNow, nothing is added and the employee keeps its link, but the
                    // difference below is still filled in and returned.
                    if (saveNow)
                    {
                        _repository.Add(newCostCenter, true);
                        existEmployee.CostCenterID = newCostCenter.CostCenterID;

                        // Added to the cached list so later employees with the same name find it
                        // instead of creating a duplicate; an unsaved one has no ID to link them to.
                        costCenters.Add(newCostCenter);
                    }

                    Difference.ExistValue = oldCostCenter?.CostCenterName;
                    Difference.NewValue = cloudEmployee.CostCenter;
                }
                else
                {
                    // Equal IDs mean the employee already points at this cost center, so no
                    // difference is reported.
                    if (existEmployee.CostCenterID == newCostCenter.CostCenterID)
                    {
                        Difference = null;
                    }
                    else
                    {
                        existEmployee.CostCenterID = newCostCenter.CostCenterID;
                        Difference.ExistValue = oldCostCenter?.CostCenterName;
                        Difference.NewValue = cloudEmployee.CostCenter;
                    }

                }
            }

            return Difference;
        }

    }
}
