/*
 * Maps one column of an import file, given by FileColumnNumber and caption, to a table and column
 * name, and points back to its template through CSVImportTemplateID and the CSVImportTemplate
 * navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CSVImportTemplateSetting : IEntity
    {
        [Key]
        public long CSVImportTemplateSettingID { get; set; }
        public long CSVImportTemplateID { get; set; }
        public int FileColumnNumber { get; set; }
        public string FileColumnCaption { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        /// <summary>
        /// A plain bool, so it is false unless set.
        /// </summary>
        public bool IsSpecifiedForUpdate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual CSVImportTemplate CSVImportTemplate { get; set; }
    }
}
