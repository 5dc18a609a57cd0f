namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class ContractPaymentPlanIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int ContractPaymentPlanID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int ContractID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public long? BudgetID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool BudgetIsCostsReserved { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? DateFirstPayment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int PaymentDueDay { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool PaymentLastOfMonth { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int PaymentMethod { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? PaymentValue { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? PaymentTotalValue { get; set; }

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
        public decimal? PaymentTotalValueWithTax { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? PaymentValueWithTax { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string? PaymentMethodName { get; set; } // DTO

        /// <summary>
        /// 
        /// </summary>
        public string? BudgetCaption { get; set; } // DTO

        /// <summary>
        /// 
        /// </summary>
        public string? BudgetDescription { get; set; } // DTO

        /// <summary>
        /// 
        /// </summary>
        public string? BudgetInvestmentNumber { get; set; } // DTO

        /// <summary>
        /// 
        /// </summary>
        public string? BudgetOrderNumber { get; set; } // DTO

        /// <summary>
        /// 
        /// </summary>
        public string? BudgetOrderNumberCurrent { get; set; } // DTO

        #endregion
    }
}
