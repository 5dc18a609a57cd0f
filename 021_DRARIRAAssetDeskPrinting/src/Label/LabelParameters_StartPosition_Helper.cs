using System.ComponentModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DRARIRA.AssetDesk.Printing
{
  /// <summary>
  /// Label sheets: the report parameter "StartPosition" (1 = first label place) leaves the places before it empty.
  /// The submitted value is read when the preview's parameters are submitted; each print of the label panel counts
  /// one place.
  /// </summary>
  public class LabelParameters_StartPosition_Helper
  {
    private int startPosition = 1;
    private int printedPlaces;

    public void rptLabel_OnParametersRequestSubmit(object? sender, ParametersRequestEventArgs e)
    {
      object? value = (sender as XtraReport)?.Parameters["StartPosition"]?.Value;
      startPosition = int.TryParse(Convert.ToString(value), out int position) && position > 0 ? position : 1;
      printedPlaces = 0;
    }

    public void pnlLabel_BeforePrint(object? sender, CancelEventArgs e)
    {
      printedPlaces++;
      e.Cancel = printedPlaces < startPosition;
    }
  }
}
