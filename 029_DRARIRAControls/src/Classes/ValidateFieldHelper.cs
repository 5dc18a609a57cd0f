using System.Text;

namespace DRARIRA.Controls.Classes;

public static class ValidateFieldHelper
{
    /// <summary>Marks a required field: an invalid one gets the error style and its caption in the messages.</summary>
    public static void ValidateField(bool isInvalid, string caption, ref string cssClass, StringBuilder messages)
    {
        cssClass = isInvalid ? "text-red-600" : "text-black";
        if (isInvalid)
            messages.AppendLine(caption);
    }
}
