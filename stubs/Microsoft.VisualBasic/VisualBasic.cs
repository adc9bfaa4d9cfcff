// Stand-in for the parts of Microsoft.VisualBasic.dll that this program calls: Debian's Mono ships
// no Microsoft.VisualBasic.dll, and the NuGet package of that name has no Interaction.MsgBox nor Conversion.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    /// <summary>
    /// Only Critical exists here; the library's MsgBoxStyle defines many more styles.
    /// </summary>
    public enum MsgBoxStyle
    {
        Critical = 16
    }

    public static class Interaction
    {
        // A message box with an OK button; Critical shows the error icon, no title the program's name.
        public static void MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
        {
            MessageBox.Show(Convert.ToString(Prompt), Convert.ToString(Title ?? Application.ProductName), MessageBoxButtons.OK,
                            (Buttons & MsgBoxStyle.Critical) != 0 ? MessageBoxIcon.Error : MessageBoxIcon.None);
        }
    }

    public static class Conversion
    {
        // The number as text, with a leading space when it isn't negative.
        public static string Str(object Number)
        {
            string text = Convert.ToString(Number, CultureInfo.InvariantCulture);
            return Convert.ToDouble(Number) < 0 ? text : " " + text;
        }
    }
}
