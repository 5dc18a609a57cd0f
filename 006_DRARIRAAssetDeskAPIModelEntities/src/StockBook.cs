/*
 * Records one stock booking in a room: sequence number, quantities loaded or unloaded, prices, tax
 * and the reference it came from, with optional links to a component stock and an earlier booking.
 * Vendor, employee and article details are kept as copied text rather than as references.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class StockBook : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int StockBookID { get; set; }

    public int RoomID { get; set; }

    public int? CompStockID { get; set; }

    public int SequenceNo { get; set; }

    /// <summary>
    /// Points to another StockBook by ID only; with no navigation property, the source booking is
    /// not loaded or checked through this class.
    /// </summary>
    public int? FromStockBookID { get; set; }

    public double? LoadSize { get; set; }

    public double? UnloadSize { get; set; }

    public int? DeviceCompID { get; set; }

    public DateTime? BookDate { get; set; }

    /// <summary>
    /// Prices are decimal and TaxRate is double, so mixing them needs an explicit cast.
    /// </summary>
    public decimal? UnitPrice { get; set; }

    public double? TaxRate { get; set; }

    public decimal? PurchasePrice { get; set; }

    /// <summary>
    /// ReferenceRefType and ReferenceRefID are required ints, while ReferenceRefItemID may be null.
    /// </summary>
    public int ReferenceRefType { get; set; }

    public int ReferenceRefID { get; set; }

    public int? ReferenceRefItemID { get; set; }

    public string ReferenceName { get; set; }

    public string ReferenceText { get; set; }

    public string InvoiceNumber { get; set; }

    public DateTime? InvoiceDate { get; set; }

    public string CostCenter { get; set; }

    public string DeliveryNote { get; set; }

    public string Vendor { get; set; }

    public string Debitor { get; set; }

    public string PurchaseProcessNo { get; set; }

    public string Employee { get; set; }

    public string ArticleNo { get; set; }

    public string ArticleName { get; set; }

    public string ArticleNoDeliverer { get; set; }

    public string ManuPartNumber { get; set; }

    public bool? IsUsed { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual CompStock CompStock { get; set; }

    public virtual Room Room { get; set; }
}
