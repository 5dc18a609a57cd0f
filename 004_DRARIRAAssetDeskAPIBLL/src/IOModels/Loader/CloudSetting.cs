/*
 * Carries cloud connection settings for the loader. ADW_CloudSetIOModel holds one stored
 * credential set, and its explicit cast turns it into the ADW_CloudSet entity.
 * CloudSettingsGraphModel bundles the same three credential strings with an exclusion list and
 * transfer options. CloudExcludedModel flags one external item as excluded or not for a given
 * cloud set. Both credential models implement ICloudCredentials.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader
{
    public class CloudExcludedModel
    {
        /// <summary>
        /// windows or azure id
        /// </summary>
        public string ExternalId { get; set; }
        public long ADW_CloudSetID { get; set; }
        public bool Excluded { get; set; }
        /// <summary>
        /// Builds a new instance that holds the same three values. The members are a string, a long
        /// and a bool, so later changes to the copy never reach the original.
        /// </summary>
        public CloudExcludedModel Copy()
        {
            return new CloudExcludedModel()
            {
                ExternalId = ExternalId,
                Excluded = Excluded,
                ADW_CloudSetID = ADW_CloudSetID
            };
        }
    }
    public class ADW_CloudSetIOModel : ICloudCredentials
    {
        public long ADW_CloudSetID { get; set; }
        public CloudAppType CloudAppType { get; set; }
        /// <summary>
        /// Zobrazovaný název - čisto jen jak je hlavička uložena
        /// </summary>
        public string DisplayName { get; set; }
        public string ClientSecret { get; set; }
        public string ClientId { get; set; }
        public string TenantId { get; set; }

        /// <summary>
        /// This is explicit, so it needs a cast such as (ADW_CloudSet)model. The enum is stored as
        /// its underlying int. A null argument throws NullReferenceException on the first member
        /// read.
        /// </summary>
        public static explicit operator ADW_CloudSet(ADW_CloudSetIOModel o)
        {
            return new ADW_CloudSet()
            {
                ADW_CloudSetID = o.ADW_CloudSetID,
                ClientId = o.ClientId,
                TenantId = o.TenantId,
                ClientSecret = o.ClientSecret,
                DisplayName = o.DisplayName,
                CloudAppType = (int)o.CloudAppType
            };
        }
    }

    public class CloudSettingsGraphModel : ICloudCredentials
    {
        public string ClientSecret { get; set; }
        public string ClientId { get; set; }
        public string TenantId { get; set; }
        /// <summary>
        /// This has no initializer, so it stays null until assigned, unlike TransferOptions below.
        /// </summary>
        public List<CloudExcludedModel> ExcludedList { get; set; }
        /// <summary>
        /// The initializer means a newly constructed model never has null here unless a caller
        /// assigns null.
        /// </summary>
        public CloudTransferOptionUpdateModel TransferOptions { get; set; } = new CloudTransferOptionUpdateModel();
    }
}
