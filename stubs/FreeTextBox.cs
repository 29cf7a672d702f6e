// Stand-in for the FreeTextBox rich-text editor: a multi-line text box whose Text posts back.
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
    public class FreeTextBox : TextBox
    {
        public FreeTextBox()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
