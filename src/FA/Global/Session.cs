/*
 * Holds the logged-in user and handles login and right checks. frmLogin looks up the typed name
 * and password in the users table over the system connection. On a match it fills Session and
 * closes with OK. Security.isLogin shows that dialog. CheckRights then tests a right against
 * Session and Public.SysID, so it relies on a login having set CurrUserId and Is_Admin.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    public class Session
    {
        public static int CurrUserId;
        public static string DfUnit = "";
        public static bool Is_Admin;
    }

    /// <summary>The login dialog.</summary>
    public class frmLogin : System.Windows.Forms.Form
    {
        public TextBox txtUser = new TextBox();
        public TextBox txtPassword = new TextBox { PasswordChar = '*' };
        public Button btnOk = new Button();
        /// <summary>
        /// The Cancel button closes the dialog through its DialogResult without running the click
        /// handler.
        /// </summary>
        public Button btnCancel = new Button { DialogResult = DialogResult.Cancel };

        public frmLogin()
        {
            Text = SysMessage.Str("008");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 120);
            AddRow(SysMessage.Str("009"), txtUser, 12);
            AddRow(SysMessage.Str("010"), txtPassword, 42);
            btnOk.Text = "OK";
            btnOk.SetBounds(110, 80, 80, 26);
            btnCancel.Text = Public.M_LAN == "V" ? "Hủy" : "Cancel";
            btnCancel.SetBounds(200, 80, 80, 26);
            // OK has no DialogResult of its own, so the dialog stays open until btnOk_Click sets
            // one.
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void AddRow(string caption, TextBox box, int top)
        {
            Label l = new Label { Text = caption };
            l.SetBounds(12, top + 3, 100, 20);
            box.SetBounds(115, top, 165, 20);
            Controls.Add(l);
            Controls.Add(box);
        }

        /// <summary>A wrong name or password is refused and the dialog stays open.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The user name is trimmed before the lookup but the password is passed exactly as
            // typed. Only the first matching row is used.
            DataTable dt = Sql.Query(Public.syscn, "SELECT user_id, user_name, is_admin, ma_dvcs FROM users WHERE user_name = @p0 AND password = @p1",
                txtUser.Text.Trim(), txtPassword.Text);
            if (dt.Rows.Count == 0)
            {
                Msg.Alert(SysMessage.Str("001"), Text);
                // Only the password box is cleared; the user name stays for another try.
                txtPassword.Text = "";
                return;
            }
            DataRow dr = dt.Rows[0];
            Session.CurrUserId = Public.Get_Int(dr["user_id"]);
            // Only an is_admin value of exactly 1 counts; null or any other number gives false.
            Session.Is_Admin = Public.Get_Int(dr["is_admin"]) == 1;
            Session.DfUnit = Public.Get_String(dr["ma_dvcs"]).Trim();
            // Setting DialogResult on the modal form closes it and returns OK to isLogin.
            DialogResult = DialogResult.OK;
        }
    }

    public class Security
    {
        /// <summary>Shows the login dialog; false when the user cancels.</summary>
        public static bool isLogin()
        {
            using (frmLogin f = new frmLogin())
                return f.ShowDialog() == DialogResult.OK;
        }

        /// <summary>The user's right on the current system id; an administrator has every right.</summary>
        public static bool CheckRights(string right)
        {
            // Administrators skip the rights query entirely.
            if (Session.Is_Admin) return true;
            // Any matching row grants the right; no row, including when no login has set
            // CurrUserId, denies it.
            return Sql.Query(Public.syscn, "SELECT 1 FROM user_rights WHERE user_id = @p0 AND sysid = @p1 AND right_name = @p2",
                Session.CurrUserId, Public.SysID, right).Rows.Count > 0;
        }
    }
}
