/*
 * Holds a batch of employees read from a cloud directory, tied to the setting they were loaded
 * under. Each entry is a flat record of strings, nullable dates and flags, which
 * CloudExtension.ToEmployee turns into an Employee.
 */
using System;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

public class CloudEmployeesIOModel
{
    public long SettingId { get; set; }
    public List<CloudEmployeeModel> EmployeeList { get; set; }
}

public class CloudEmployeeModel
{
    public string CostCenter { get; set; }
    public string Department { get; set; }
    /// <summary>
    /// When Name is null, ToEmployee uses UserName instead, and an empty string if that is null
    /// too.
    /// </summary>
    public string Name { get; set; }
    public string GivenName { get; set; }
    public string PreName { get; set; }
    public string UserName { get; set; }
    public string Company { get; set; }
    public string Phone { get; set; }
    public string Fax { get; set; }
    public string Mobile { get; set; }
    public string Email { get; set; }
    public string Remark { get; set; }
    public DateTime? DateIn { get; set; }
    public DateTime? DateOut { get; set; }
    public string ADguid { get; set; }
    public string Personalnumber { get; set; }
    public bool? IsADDeactivated { get; set; }
    public DateTime? ADLUpdateAt { get; set; }
    public string OfficeLocation { get; set; }
    public bool OnPremisesSyncEnabled { get; set; }
    public string UserType { get; set; }
    public string Room { get; set; }

    /// <summary>
    /// Starts as true, so an entry counts as checked unless a caller clears the flag.
    /// </summary>
    public bool IsChecked { get; set; } = true;
}
