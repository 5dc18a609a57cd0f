/*
 * Holds connection data for one directory domain: domain, server, user name, password and an
 * impersonation flag, with audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderSettingsDomain : IEntity
    {
        public ADLoaderSettingsDomain()
        {
        }

        [Key]
        public int ADLoaderSettingsDomainID { get; set; }

        public string ADDomain { get; set; }

        public string ADServer { get; set; }

        public string ADUserName { get; set; }

        public string ADPassword { get; set; }

        /// <summary>
        /// Nullable, so null is a third state beside true and false.
        /// </summary>
        public bool? IsImpersonation { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }
    }
}
