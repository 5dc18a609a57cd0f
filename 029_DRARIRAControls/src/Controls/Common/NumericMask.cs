namespace DRARIRA.Controls.Controls.Common;

/// <summary>What a numeric input accepts.</summary>
public enum NumericMask
{
    WholeNumber,
}
