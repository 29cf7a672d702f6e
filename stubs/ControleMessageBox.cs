// Stand-in for the ControleMessageBox web control: ShowMessage(text) makes the page show the
// text in a JavaScript alert.
using System.Web.UI;

namespace ControleMessageBox.Units { }

namespace ControleMessageBox
{
    public class MessageBox : Control
    {
        private string message;

        public void ShowMessage(string text)
        {
            message = text;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (message == null) return;
            writer.Write("<script type=\"text/javascript\">alert(\"" +
                message.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "") + "\");</script>");
        }
    }
}
