/*
 * Extension methods that pick a department, room, cost centre or location value from a Graph User
 * according to a transfer option. Each returns null when the option is deactivated or its
 * attribute name is not handled.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using Microsoft.Graph.Models;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
    public static class EmployeeMapperExtension
    {
        /// <summary>
        /// The only method here that accepts a null user; the null-conditional reads then return
        /// null.
        /// </summary>
        public static string? FetchDepartment(this User? adUser, CloudTransferOptionModel transferOption)
        {
            if (transferOption.IsActivated)
                switch (transferOption.AttributeName)
                {
                    // Matches only this exact string; any other spelling falls to the default and
                    // yields null.
                    case "deparment":
                        return adUser?.Department;
                    case "employeeOrgData.division":
                        return adUser?.EmployeeOrgData?.Division;
                    default:
                        return null;
                }

            return null;
        }

        public static string? FetchRoom(this User adUser, CloudTransferOptionModel transferOption)
        {
            if(transferOption.IsActivated && !string.IsNullOrEmpty(transferOption.AttributeName))
            {
                // Reads the raw property by the configured name from the Graph model's backing
                // store, so any attribute name can be used, not just a fixed list.
                return adUser.BackingStore?.Get<string>(transferOption.AttributeName);
            }

            return null;
        }

        public static string? FetchCostCenter(this User adUser, CloudTransferOptionModel transferOption)
        {
            if (transferOption.IsActivated)
                switch (transferOption.AttributeName)
                {
                    // The only attribute name recognised for cost centre; anything else yields
                    // null.
                    case "employeeOrgData.costCenter":
                        return adUser.EmployeeOrgData?.CostCenter;
                    default:
                        return null;
                }

            return null;
        }

        public static string? FetchLocation(this User adUser, CloudTransferOptionModel transferOption)
        {
            if (transferOption.IsActivated && !string.IsNullOrEmpty(transferOption.AttributeName))
            {
                return adUser.BackingStore?.Get<string>(transferOption.AttributeName);
            }

            return null;
        }
    }
}
