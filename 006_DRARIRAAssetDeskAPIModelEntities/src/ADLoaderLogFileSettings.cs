/*
 * Holds the loader's transfer log file name and a size limit in megabytes.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderLogFileSettings : IEntity
    {
        public ADLoaderLogFileSettings()
        {
        }

        [Key]
        public int ADLoaderLogFileSettingsID { get; set; }

        public string TransferLogFileName { get; set; }

        /// <summary>
        /// Nullable, so "no value" stays distinct from 0.
        /// </summary>
        public int? TransferMaxLogFileSizeMB { get; set; }
    }
}
