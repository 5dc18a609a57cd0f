/*
 * Holds one CSV import template as a data record: its file format settings, which operations are
 * enabled, schedule parts stored as strings, audit fields, and a collection of per-column
 * settings. The only logic is the constructor, which seeds that collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CSVImportTemplate : IEntity
    {
        public CSVImportTemplate()
        {
            // Starts the collection empty, so callers can add settings to a new template without a
            // null check. The HashSet is built with no comparer, so it uses reference equality:
            // two distinct setting objects with the same ID are both kept.
            CSVImportTemplateSettings = new HashSet<CSVImportTemplateSetting>();
        }

        [Key]
        public long CSVImportTemplateID { get; set; }
        public string TemplateName { get; set; }
        public string TemplateDescription { get; set; }
        public int CSVImportTemplateType { get; set; }
        public int MenuSortNo { get; set; }
        public string FileDelimiter { get; set; }
        public int FileFirstDataLineNumber { get; set; }
        public string FormatShortDatePattern { get; set; }
        public string FormatDateSeparator { get; set; }
        public string FormatTimeSeparator { get; set; }
        public string FormatNumberDecimalSeparator { get; set; }
        public bool OperationInsert { get; set; }
        public bool OperationUpdate { get; set; }
        public bool IsDisplayInMenu { get; set; }
        public bool ScheduleIsActive { get; set; }
        public string ScheduleFilePath { get; set; }
        public string ScheduleFileName { get; set; }
        /// <summary>
        /// The schedule parts are strings, not numbers, so nothing in this class checks that an
        /// hour or minute is in range.
        /// </summary>
        public string ScheduleHour { get; set; }
        public string ScheduleMinute { get; set; }
        public string ScheduleDay { get; set; }
        public string ScheduleMonth { get; set; }
        public string ScheduleWeekday { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public string CreateLogOnUser { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<CSVImportTemplateSetting> CSVImportTemplateSettings { get; set; }
    }
}
