/*
 * Holds one printer known to a device: name, driver, horizontal and vertical values, location,
 * port, status, spooling and sharing details, and a network-printer flag. It has a virtual Device
 * navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWPrinter : IEntity    
    {
        public HWPrinter()
        {
    
        }

        [Key]
        public int HWPrinterID { get; set; }
        public int DeviceID { get; set; }
        public string PrinterName { get; set; }
        public string Description { get; set; }
        public string Driver { get; set; }
        /// <summary>
        /// Horizontal and Vertical are nullable shorts, so values above 32767 cannot be stored.
        /// </summary>
        public Nullable<short> Horizontal { get; set; }
        public Nullable<short> Vertical { get; set; }
        public string InstallDate { get; set; }
        public string Location { get; set; }
        public string PortName { get; set; }
        public string Status { get; set; }
        public string PrintJobDataTyp { get; set; }
        /// <summary>
        /// SpoolEnabled, like InstallDate above, is a string rather than a bool or DateTime, so
        /// neither value is parsed here.
        /// </summary>
        public string SpoolEnabled { get; set; }
        public string ShareName { get; set; }
        public Nullable<bool> IsNetworkPrinter { get; set; }

        public virtual Device Device { get; set; }
    }
}
