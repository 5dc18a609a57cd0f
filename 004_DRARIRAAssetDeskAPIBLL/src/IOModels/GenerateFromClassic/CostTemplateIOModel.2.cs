namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CostTemplateIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CostTemplateID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int RefID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int RefType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int ServiceTypeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? VendorID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvoiceNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? UnitID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int CurrentNumber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal Costs { get; set; } = 0;

        /// <summary>
        /// 
        /// </summary>
        public decimal? CostsNotDeductible { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? TaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool LockAutoTaxRate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool? IsCostCenterFromRefID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? QuantityCostTemp { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int DueType { get; set; } = 0;

        /// <summary>
        /// 
        /// </summary>
        public bool? LastOfMonth { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public int CalculationType { get; set; } = 0;

        /// <summary>
        /// 
        /// </summary>
        public int? DueDay { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DueDateNext { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? StartMonth { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? EndMonth { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? StartService { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? EndService { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Notice { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? CounterEntryCostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? CounterEntryBudgetID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? CounterEntryDeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool? IsCounterEntryActive { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? OutDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateLogOnUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public long? SWCatalogToObjectID { get; set; } // From Type 3.5

        #endregion
    }
}
