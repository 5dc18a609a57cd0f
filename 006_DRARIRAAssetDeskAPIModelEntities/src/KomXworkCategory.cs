/*
 * Holds one category with its ProjectType, CategoryID, name and default SavedFile reference type,
 * and collects the SavedFile rows related to it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class KomXworkCategory : IEntity
    {
        public KomXworkCategory()
        {
            // Starts SavedFiles empty so it is never null after construction.
            this.SavedFiles = new HashSet<SavedFile>();
        }

        [Key]
        public long KomXworkCategoryID { get; set; }
        public int ProjectType { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string DefaultForSavedFileRefType { get; set; }
    
        public virtual ICollection<SavedFile> SavedFiles { get; set; }
    }
}
