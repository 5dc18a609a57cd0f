namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Postal and contact address of a node (ConnectedNodeType, ConnectedNodeID).
    /// </summary>
    public class AddressIOModel
    {
        public int AddressID { get; set; }
        public int AddressType { get; set; }
        public bool IsActive { get; set; }
        public bool IsPreferred { get; set; }
        public int ConnectedNodeType { get; set; }
        public int? ConnectedNodeID { get; set; }
        public int? CountryID { get; set; }
        public string CompanyName { get; set; }
        public string AdditionalAddressInfo { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Postbox { get; set; }
        public string ContactPerson { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        public string AdditionalAddressInfo2 { get; set; }
        /// <summary>
        /// Read only: filled from the loaded Country, never written back.
        /// </summary>
        public string Country_CountryName { get; set; }
    }
}
