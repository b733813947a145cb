/*
 * Shows modal message dialogs. MsgForm builds a fixed dialog with a label and either one OK button
 * or a Yes/No pair captioned in the session language. Msg wraps that form so a caller gets a
 * blocking alert or a 1/0 answer. Each call creates, shows and disposes its own form, so calls
 * share no state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    /// <summary>The suite's message box: a modal form with the text and its buttons.</summary>
    public class MsgForm : System.Windows.Forms.Form
    {
        public Label lblText = new Label();

        public MsgForm(string text, string title, bool question, int defaultButton)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(380, 130);
            lblText.Text = text;
            lblText.SetBounds(12, 12, 356, 70);
            Controls.Add(lblText);
            // Vietnamese captions are used only when the session language is "V"; any other value
            // gives English.
            bool v = Public.M_LAN == "V";
            Button first = AddButton(question ? (v ? "&Có" : "&Yes") : "OK", question ? DialogResult.Yes : DialogResult.OK, 110);
            // An alert has a single button, so second is that same OK button; Escape and the
            // default button then both return OK.
            Button second = question ? AddButton(v ? "&Không" : "&No", DialogResult.No, 200) : first;
            // Any defaultButton other than 2 leaves the first button as the default.
            AcceptButton = defaultButton == 2 ? second : first;
            // The default button also takes the focus, so a key press acts on it at once.
            ActiveControl = (Button)AcceptButton;
            CancelButton = second;
        }

        private Button AddButton(string text, DialogResult result, int left)
        {
            Button b = new Button { Text = text, DialogResult = result };
            b.SetBounds(left, 92, 80, 26);
            Controls.Add(b);
            return b;
        }
    }

    public class Msg
    {
        public static void Alert(string text)
        {
            // The title falls back to the application's product name.
            Alert(text, Application.ProductName);
        }

        public static void Alert(string text, string title)
        {
            using (MsgForm f = new MsgForm(text, title, false, 1))
                f.ShowDialog();
        }

        /// <summary>Asks a yes/no question; 1 = yes, 0 = no. defaultButton 2 makes No the default.</summary>
        public static int Question(string text, int defaultButton)
        {
            // Anything but Yes counts as 0, including Escape (the No button) and closing the
            // window, which returns Cancel.
            using (MsgForm f = new MsgForm(text, Application.ProductName, true, defaultButton))
                return f.ShowDialog() == DialogResult.Yes ? 1 : 0;
        }
    }
}
