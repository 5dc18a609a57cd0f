namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Invoice header with the company code data copied onto it.
    /// </summary>
    public class ObjectBookInvoiceIOModel
    {
        public int ObjectBookInvoiceID { get; set; }
        public int CompanyCodeID { get; set; }
        public string CompanyCodeName { get; set; }
        public string CompanyCodeIBAN { get; set; }
        public string CompanyName { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string AdditionalAddressInfo { get; set; }
        public string EMail { get; set; }
        public string InvoiceNo { get; set; }
        public string ReversalInvoiceNo { get; set; }
        public double? TaxRate { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public string CreateLogOnUser { get; set; }
        public int? ObjectBookInvoiceStatus { get; set; }
        public string DebitorNumber { get; set; }
    }
}
