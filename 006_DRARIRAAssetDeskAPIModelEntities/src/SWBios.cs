/*
 * Records a device's BIOS details: name, maker, several version strings, serial number, release
 * date, language and secure-boot state. The required DeviceID links the record to its device.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class SWBios : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int SWBiosID { get; set; }

    public int DeviceID { get; set; }

    public string BiosName { get; set; }

    public string Manufacturer { get; set; }

    public string BIOSVersion { get; set; }

    public string Version { get; set; }

    public string SerialNo { get; set; }

    public string Descr { get; set; }

    public DateTime? ReleaseDate { get; set; }

    public string CurLanguage { get; set; }

    public string SMBIOSVersion { get; set; }

    /// <summary>
    /// An int? rather than a bool, so it can hold null or any integer that is stored.
    /// </summary>
    public int? UEFISecureBootEnabled { get; set; }

    public virtual Device Device { get; set; }
}
