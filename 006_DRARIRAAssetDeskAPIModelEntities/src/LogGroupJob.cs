/*
 * Persistable job row naming a source LogGroupID and a TargetLogGroupID, with creation audit data
 * and processing status fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class LogGroupJob : IEntity
{
    public LogGroupJob()
    {
    }

    [Key]
    public long LogGroupJobID { get; set; }
    public int LogGroupID { get; set; }
    public int TargetLogGroupID { get; set; }
    public string? HistoryDescription { get; set; }
    public DateTime CreateDate { get; set; }
    public string CreateUser { get; set; } = null!;
    public string? CreateLogOnUser { get; set; }
    /// <summary>
    /// Processed is false on a new instance; ProcessedAt and LastError stay null until set.
    /// </summary>
    public bool Processed { get; set; }
    public DateTime? ProcessedAt { get; set; }
    public string? LastError { get; set; }
}
