/*
 * Carries the chosen label layout file name and the child-objects flag.
 */
namespace DRARIRA.AssetDesk.Printing.Label
{
  public class PRINT_LabelResponseSet
  {
    public string? FileName { get; set; }
    public bool PrintChildObjects { get; set; }
  }
}
