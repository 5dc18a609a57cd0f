using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.Controls;

namespace DRARIRA.AssetDesk.Printing.Utils
{
  /// <summary>
  /// The company logo (image setting "UserDefCompanyLogo") placed into a template's picture box "CompanyLogo".
  /// </summary>
  public static class CompanyLogoHelper
  {
    private static byte[]? companyLogo;

    public static async Task ReadUserDefCompanyLogo(ADManagerSetHelper adManagerSet) =>
      companyLogo = await adManagerSet.GetValueImage("UserDefCompanyLogo");

    /// <summary>A template without the picture box, or no stored logo, leaves the report as it is.</summary>
    public static void SetCompanyLogo(XtraReport report)
    {
      if (companyLogo != null && report.FindControl("CompanyLogo", true) is XRPictureBox pictureBox)
        pictureBox.Image = companyLogo;
    }
  }

  /// <summary>
  /// The receipt status stored with a handover/return receipt, as the protocol lists show it: 1 not signed, 2 signed.
  /// </summary>
  public enum TypeOfObjectHandoverProtocolReceiptStatus
  {
    Nothing = 1,
    DigiSignature = 2,
    EletronicSignature = 2,
  }
}
