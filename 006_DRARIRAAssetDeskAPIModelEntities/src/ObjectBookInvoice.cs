/*
 * Persistable invoice header for one company code, storing its name, IBAN, address and e-mail as
 * strings, plus invoice and reversal numbers, tax rate, billed period, status, debitor number and
 * creation audit, with a collection of line items.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookInvoice : IEntity
{
    public ObjectBookInvoice()
    {
        // Created here, so a new invoice can take items without a null check.
        ObjectBookInvoiceItems = new HashSet<ObjectBookInvoiceItem>();
    }

    [Key]
    public int ObjectBookInvoiceID { get; set; }
    public int CompanyCodeID { get; set; }
    public string CompanyCodeName { get; set; } = null!;
    public string? CompanyCodeIBAN { get; set; }
    public string? CompanyName { get; set; }
    public string? Street { get; set; }
    public string? ZipCode { get; set; }
    public string? City { get; set; }
    public string? AdditionalAddressInfo { get; set; }
    public string? EMail { get; set; }
    public string? InvoiceNo { get; set; }
    public string? ReversalInvoiceNo { get; set; }
    public double? TaxRate { get; set; }
    public DateTime? DateFrom { get; set; }
    public DateTime? DateTo { get; set; }
    public DateTime? InvoiceDate { get; set; }
    public DateTime CreateDate { get; set; }
    public string CreateUser { get; set; } = null!;
    public string? CreateLogOnUser { get; set; }
    /// <summary>
    /// The status is a nullable int; its values are not defined in this class.
    /// </summary>
    public int? ObjectBookInvoiceStatus { get; set; }
    public string? DebitorNumber { get; set; }

    public virtual ICollection<ObjectBookInvoiceItem> ObjectBookInvoiceItems { get; set; }
}
