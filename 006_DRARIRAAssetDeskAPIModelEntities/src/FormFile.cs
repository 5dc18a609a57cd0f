/*
 * Records a form file name and description under a required form type, with a nullable IsNotInUse
 * flag. It also collects the device-type assignments made through FormFileToDeviceType.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class FormFile : IEntity
    {
        public FormFile()
        {
            FormFileToDeviceTypes = new HashSet<FormFileToDeviceType>();
        }

        [Key]
        public int FormFileID { get; set; }
        public int FormTypeID { get; set; }
        public string? FileName { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// Nullable bool, so null, false and true are three separate states.
        /// </summary>
        public bool? IsNotInUse { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual FormType FormType { get; set; } = null!;
        public virtual ICollection<FormFileToDeviceType> FormFileToDeviceTypes { get; set; }
    }
}
