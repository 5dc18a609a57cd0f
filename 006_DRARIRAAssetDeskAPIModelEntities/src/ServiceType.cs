/*
 * Defines a service type with a name, description, Costs, CostsNotDeductible and a tax rate,
 * optionally tied to a DeviceType. It also holds the seven collections of rows that use it, each
 * started empty by the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ServiceType : IEntity
{
    public ServiceType()
    {
        CommercialDevDatas = new HashSet<CommercialDevData>();

        CostTemplates = new HashSet<CostTemplate>();

        Employees = new HashSet<Employee>();

        ObjectBooks = new HashSet<ObjectBook>();

        ObjectBookTemps = new HashSet<ObjectBookTemp>();

        PriceListItems = new HashSet<PriceListItem>();

        UserDefInfosServiceTypes = new HashSet<UserDefInfosServiceType>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int ServiceTypeID { get; set; }

    /// <summary>
    /// Nullable, so a service type need not belong to any DeviceType.
    /// </summary>
    public int? DeviceTypeID { get; set; }

    public string ServiceTypeName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Money values use decimal while TaxRate is a double, so combining them in C# needs an
    /// explicit conversion.
    /// </summary>
    public decimal? Costs { get; set; }

    public decimal? CostsNotDeductible { get; set; }

    public double? TaxRate { get; set; }

    /// <summary>
    /// An int? with no navigation property, so it is only a stored value.
    /// </summary>
    public int? RefType { get; set; }

    public bool SystemEntry { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual DeviceType DeviceType { get; set; }

    public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }

    public virtual ICollection<CostTemplate> CostTemplates { get; set; }

    public virtual ICollection<Employee> Employees { get; set; }

    public virtual ICollection<ObjectBook> ObjectBooks { get; set; }

    public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }

    public virtual ICollection<PriceListItem> PriceListItems { get; set; }

    public virtual ICollection<UserDefInfosServiceType> UserDefInfosServiceTypes { get; set; }
}
