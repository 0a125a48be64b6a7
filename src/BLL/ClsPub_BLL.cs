using System.Windows.Forms;

namespace BLL
{
    public static class ClsPub_BLL
    {
        /// <summary>A header box emptied by the user forgets its pick: Tag "0" when the text is blank.</summary>
        public static void Sub_ClearText(TextBox txt)
        {
            if (txt.Text.Trim() == "")
                txt.Tag = "0";
        }
    }
}
