/*
 * Stores a cost entry template: what it refers to (RefID and RefType), service type, vendor and
 * unit, net and non-deductible costs, tax, due and calculation settings, service and month ranges,
 * counter-entry targets and audit fields. Its split across cost centers lives in
 * CostTemplateToCostCenters, which the constructor seeds empty.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CostTemplate : IEntity
    {
        public CostTemplate()
        {
            CostTemplateToCostCenters = new HashSet<CostTemplateToCostCenter>();
        }

        [Key]
        public int CostTemplateID { get; set; }
        /// <summary>
        /// A plain int pair rather than a navigation, so nothing here enforces that RefID exists
        /// for the given RefType.
        /// </summary>
        public int RefID { get; set; }
        public int RefType { get; set; }
        public int ServiceTypeID { get; set; }
        public int? VendorID { get; set; }
        public int? UnitID { get; set; }
        public int CurrentNumber { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Costs is decimal but TaxRate is double?, so a gross amount needs an explicit cast and a
        /// null check on the rate.
        /// </summary>
        public decimal Costs { get; set; }
        public decimal? CostsNotDeductible { get; set; }
        public double? TaxRate { get; set; }
        public bool LockAutoTaxRate { get; set; }
        public string InvoiceNo { get; set; }
        public string Notice { get; set; }
        public bool? IsCostCenterFromRefID { get; set; }
        public double? QuantityCostTemp { get; set; }
        public int DueType { get; set; }
        public int CalculationType { get; set; }
        public int? DueDay { get; set; }
        public bool? LastOfMonth { get; set; }
        public DateTime? DueDateNext { get; set; }
        public DateTime? StartMonth { get; set; }
        public DateTime? EndMonth { get; set; }
        public DateTime? StartService { get; set; }
        public DateTime? EndService { get; set; }
        public bool? IsCounterEntryActive { get; set; }
        /// <summary>
        /// The counter-entry IDs are bare nullable keys with no navigations, so this class never
        /// loads those records.
        /// </summary>
        public int? CounterEntryCostCenterID { get; set; }
        public long? CounterEntryBudgetID { get; set; }
        public int? CounterEntryDeviceID { get; set; }
        public DateTime? OutDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public long? SWCatalogToObjectID { get; set; }

        public virtual ServiceType ServiceType { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual Vendor Vendor { get; set; }
        public virtual ICollection<CostTemplateToCostCenter> CostTemplateToCostCenters { get; set; }
    }
}
