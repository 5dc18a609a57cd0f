/*
 * Plain mutable settings holder with no logic of its own: a table name, property-name lists and a
 * primary-key property name.
 */
using System;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Controls
{
    public class LocalizationDataSetting
    {
        public string TableName { get; set; } = String.Empty;
        /// <summary>
        /// Both lists are nullable and start as null, unlike the string properties, which start
        /// empty.
        /// </summary>
        public List<string>? LstProperties { get; set; }
        public List<KeyValuePair<string, string>>? LstPropertiesDifferentNames { get; set; }
        public string PropNamePKID { get; set; } = String.Empty;
    }
}
