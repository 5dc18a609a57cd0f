/*
 * Holds an integer value with an optional default flag and update tracking. It keeps the
 * departments that refer to this value.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

public class ValueAddedText : IEntity
{
    public ValueAddedText()
    {
        // Starts empty rather than null, so callers can add departments without a null check.
        Departments = new HashSet<Department>();
    }

    [Key]
    public int ValueAddedTextID { get; set; }
    public int ValueAddedTextValue { get; set; }
    /// <summary>
    /// Nullable, so an unset flag (null) stays distinct from an explicit false.
    /// </summary>
    public Nullable<bool> IsDefault { get; set; }
    public System.DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; }
    public string LastUpdateLogOnUser { get; set; }

    public virtual ICollection<Department> Departments { get; set; }
}
