/*
 * Persistable invoice line belonging to one ObjectBookInvoice and naming its source through
 * ObjectBookID, with service type, employee and cost center kept as strings alongside quantity,
 * unit, unit price and costs.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookInvoiceItem : IEntity
{
    public ObjectBookInvoiceItem()
    {
    }

    [Key]
    public int ObjectBookInvoiceItemID { get; set; }
    public int ObjectBookInvoiceID { get; set; }
    /// <summary>
    /// ObjectBookID has no navigation here, so the source entry is reached only by its ID.
    /// </summary>
    public int ObjectBookID { get; set; }
    public string? ServiceType { get; set; }
    public int? ServiceTypeRefType { get; set; }
    public string Employee { get; set; } = null!;
    public string? Description { get; set; }
    public double? Quantity { get; set; }
    public int? UnitID { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? Costs { get; set; }
    public DateTime? DateInvoice { get; set; }
    public DateTime? DateService { get; set; }
    public string? CostCenter { get; set; }

    public virtual ObjectBookInvoice ObjectBookInvoice { get; set; } = null!;
    public virtual Unit? Unit { get; set; }
}
