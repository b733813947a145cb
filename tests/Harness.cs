using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FA.Form.Control;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VoucherTests
{
    /// <summary>The test database (loaded from db/ by the run): reset to the system data plus a few catalogue rows.</summary>
    public static class Db
    {
        /// <summary>The program's own connection string (voucher.exe.config beside the tests).</summary>
        public static readonly string Conn = System.Configuration.ConfigurationManager
            .OpenExeConfiguration(typeof(voucher.MainApp).Assembly.Location).ConnectionStrings.ConnectionStrings["cn"].ConnectionString;

        public static DataTable Query(string sql, params object[] values)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Conn))
            {
                cn.Open();
                return FA.Global.Sql.Query(cn, sql, values);
            }
        }

        public static void Exec(string sql, params object[] values)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Conn))
            {
                cn.Open();
                FA.Global.Sql.Command(cn, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            DataTable dt = Query(sql, values);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        public static void Reset()
        {
            Exec(@"TRUNCATE ph67, ct67, ph77, ct77, phqc, ctqc, ph71, ct71, ph72, ct72, ph83, ct83, ct66, ctpxt, ctlvc,
                dmkh, dmvt, dmqddvt, dmmack, dmthue, dmloaivc, dmtinh, dmhuyen, dmkho;
                UPDATE dmct SET so_ct = '' WHERE ma_ct = 'RQ2';
                DELETE FROM user_rights WHERE user_id <> 1; DELETE FROM users WHERE user_id <> 1;
                INSERT INTO dmkh (ma_kh, ten_kh, ten_kh2, dia_chi, ong_ba, cc_yn, nv_yn) VALUES
                  ('NCC01', 'Nhà cung cấp 1', 'Supplier 1', 'Hà Nội', 'Ông A', 1, 0), ('NCC02', 'Nhà cung cấp 2', 'Supplier 2', 'Huế', '', 1, 0),
                  ('NV01', 'Nhân viên 1', 'Employee 1', '', '', 0, 1);
                INSERT INTO dmvt (ma_vt, ten_vt, dvt, tk_vt, tk_ck, ma_kho) VALUES
                  ('VT01', 'Vật tư 1', 'CAI', '152', '521', 'K1'), ('VT02', 'Vật tư 2', 'HOP', '152', '521', 'K2'), ('VT03', 'Vật tư 3', 'CAI', '', '', 'K1');
                INSERT INTO dmqddvt (ma_vt, dvt, he_so) VALUES ('VT02', 'HOP', 12), ('VT02', 'THUNG', 24);
                INSERT INTO dmthue (ma_thue, ten_thue, thue_suat, tk_thue_co) VALUES ('T10', 'Thuế 10%', 10, '1331');
                INSERT INTO dmmack (ma_ck, ten_ck, pt_ck, tk_ck_no) VALUES ('CK5', 'Chiết khấu 5%', 5, '5211');
                INSERT INTO dmkho (ma_kho, ten_kho) VALUES ('K1', 'Kho 1'), ('K2', 'Kho 2');
                INSERT INTO dmtinh (ma_tinh, ten_tinh, ten_tinh2) VALUES ('HN', 'Hà Nội', 'Hanoi');
                INSERT INTO dmhuyen (ma_huyen, ten_huyen, ten_huyen2, ma_tinh, so_km) VALUES ('HN01', 'Ba Đình', 'Ba Dinh', 'HN', 12);");
        }

        /// <summary>A saved request with lines (item, quantity, price) in the base currency.</summary>
        public static void AddVoucher(string stt_rec, string so_ct, DateTime ngay, string ma_dvcs = "CTY", int user = 1, string status = "1",
            string ma_kh = "NCC01", params object[] lines)
        {
            decimal total = 0;
            for (int i = 0; i < lines.Length; i += 3)
            {
                decimal qty = Convert.ToDecimal(lines[i + 1]), price = Convert.ToDecimal(lines[i + 2]);
                total += qty * price;
                Exec("INSERT INTO ct67 (stt_rec, ln, ma_vt, dvt, he_so, so_luong, gia_nt0, gia0, tien_nt0, tien0, tk_vt) VALUES (@p0, @p1, @p2, 'CAI', 1, @p3, @p4, @p4, @p5, @p5, '152')",
                    stt_rec, (short)(-32768 + 256 * (i / 3)), lines[i], qty, price, qty * price);
            }
            Exec(@"INSERT INTO ph67 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, ngay_lct, ma_gd, ma_kh, ma_nt, ty_gia, status, t_tien0, t_tien_nt0, t_tt, t_tt_nt, user_id0)
                VALUES (@p0, 'RQ2', @p1, @p2, @p3, @p3, '1', @p6, 'VND', 1, @p4, @p5, @p5, @p5, @p5, @p7)", stt_rec, ma_dvcs, so_ct, ngay, status, total, ma_kh, user);
            Exec("SELECT postrq2(@p0)", stt_rec);
        }
    }

    /// <summary>
    /// Runs the program as a user does: MainApp.Main on its own UI thread, the login dialog
    /// answered, then the test's body on the loaded voucher form; the modal dialogs the body opens
    /// are answered in order by the handlers queued with Expect.
    /// </summary>
    public static class App
    {
        private static readonly Queue<KeyValuePair<Type, Action<Form>>> expected = new Queue<KeyValuePair<Type, Action<Form>>>();
        private static Exception failure;
        private static DateTime unexpectedSince;

        public static voucher.voucher Form => (voucher.voucher)voucherlib.voucherlib.frmVoucher;

        /// <summary>Answers the next modal dialog of type T with act (which sets its fields and DialogResult).</summary>
        public static void Expect<T>(Action<T> act) where T : Form
        {
            expected.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        }

        /// <summary>Answers the next message box; returns a holder that receives its text.</summary>
        public static List<string> Answer(DialogResult result)
        {
            List<string> text = new List<string>();
            Expect<FA.Global.MsgForm>(f => { text.Add(f.lblText.Text); f.DialogResult = result; });
            return text;
        }

        public static int Pending => expected.Count;

        public static void Run(string[] args, Action<voucher.voucher> body, string user = "admin", string password = "admin")
        {
            failure = null;
            List<KeyValuePair<Type, Action<Form>>> queued = expected.ToList();
            expected.Clear();
            if (user != null)
                Expect<FA.Global.frmLogin>(f => { f.txtUser.Text = user; f.txtPassword.Text = password; f.btnOk.PerformClick(); });
            foreach (KeyValuePair<Type, Action<Form>> q in queued) expected.Enqueue(q);
            voucher.MainApp.IsInitComponent = false;
            voucherlib.voucherlib.frmSearch = null;
            voucherlib.voucherlib.FinishedLoad = false;
            voucherlib.voucherlib.M_MODE = 'U';
            bool started = false;
            Thread ui = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 40 };
                timer.Tick += (s, e) =>
                {
                    if (Dialogs()) return;
                    Form f = voucherlib.voucherlib.frmVoucher;
                    if (started || !voucherlib.voucherlib.FinishedLoad || f == null || !f.Visible) return;
                    started = true;
                    // Posted, not run inside the tick: the dialogs the body opens need the timer.
                    f.BeginInvoke((Action)(() =>
                    {
                        try { body((voucher.voucher)f); }
                        catch (Exception ex) { if (failure == null) failure = ex; }
                        finally { f.Close(); }
                    }));
                };
                timer.Start();
                typeof(voucher.MainApp).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                timer.Stop();
                timer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!ui.Join(TimeSpan.FromMinutes(2))) throw new TimeoutException("The program did not end.");
            string pending = expected.Count > 0 ? expected.Peek().Key.Name : null;
            expected.Clear();
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            if (pending != null) throw new Exception("Expected dialog never opened: " + pending);
        }

        /// <summary>Handles the open modal dialogs; true when one was handled.</summary>
        private static bool Dialogs()
        {
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
            if (expected.Count > 0)
            {
                KeyValuePair<Type, Action<Form>> next = expected.Peek();
                Form f = open.LastOrDefault(o => next.Key.IsInstanceOfType(o));
                if (f != null)
                {
                    expected.Dequeue();
                    f.BeginInvoke((Action)(() =>
                    {
                        try { next.Value(f); }
                        catch (Exception ex) { if (failure == null) failure = ex; f.DialogResult = DialogResult.Cancel; }
                    }));
                    unexpectedSince = DateTime.MinValue;
                    return true;
                }
            }
            if (open.Count == 0) { unexpectedSince = DateTime.MinValue; return false; }
            // A dialog nobody expected is closed after a while and fails the test.
            if (unexpectedSince == DateTime.MinValue) unexpectedSince = DateTime.Now;
            else if ((DateTime.Now - unexpectedSince).TotalSeconds > 5)
            {
                Form f = open.Last();
                string text = f is FA.Global.MsgForm m ? m.lblText.Text : f.Text;
                if (failure == null) failure = new Exception("Unexpected dialog " + f.GetType().Name + ": " + text);
                f.DialogResult = DialogResult.Cancel;
                unexpectedSince = DateTime.MinValue;
            }
            return false;
        }

        /// <summary>Clicks a toolbar button of the voucher form (New, Edit, Save, Delete, Cancel, Print, Search, View, First, ...).</summary>
        public static void Click(string button)
        {
            voucherlib.voucherlib v = voucherlib.voucherlib.vlib;
            ToolBarButton b = v.tbVoucher.Buttons.Cast<ToolBarButton>().First(x => (string)x.Tag == button);
            Assert(b.Enabled, "toolbar button " + button + " is disabled");
            v.tbVoucher_ButtonClick(v.tbVoucher, new ToolBarButtonClickEventArgs(b));
        }

        /// <summary>Runs the main-menu command that calls the form's method.</summary>
        public static void Menu(string method)
        {
            string text = Convert.ToString(Db.Scalar("SELECT text_v FROM menu WHERE sysid = 'PORequest2' AND method = @p0", method));
            MenuItem item = Form.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).First(m => m.Text == text);
            item.PerformClick();
        }

        /// <summary>Types text into a box as the user does: enter it, type, leave it (validation runs).</summary>
        public static void Type(Control box, string text)
        {
            for (Control c = box; c.Parent != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            Application.DoEvents();
            box.Focus();
            Application.DoEvents();
            box.Text = text;
            Control next = box.Parent.Controls.Cast<Control>().FirstOrDefault(c => c != box && c.CanFocus && c is TextBox) ?? Form.txtMa_Kh;
            next.Focus();
            Application.DoEvents();
        }

        /// <summary>Types text into a grid cell as keys do: go to the cell, edit, type, Tab (or the key given) on (row in C1 numbering; the new-row line is Rows.Count - 1).</summary>
        public static void EditCell(FAGrid grid, int row, string column, string text, Keys key = Keys.Tab)
        {
            DataGridView g = grid;
            g.Focus();
            g.CurrentCell = g.Rows[row - 1].Cells[grid.Cols[column].Index - 1];
            g.BeginEdit(true);
            g.EditingControl.Text = text;
            Key(g, key);
        }

        /// <summary>A key as the control's key handling gets it when it is no input for the focused box.</summary>
        public static void Key(Control c, Keys key)
        {
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { key });
            Application.DoEvents();
        }

        /// <summary>The grid's shown columns in the order the grid shows them (and Tab visits them).</summary>
        public static string[] Shown(FAGrid grid) =>
            ((DataGridView)grid).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray();

        /// <summary>The fields of a grid definition, in its order.</summary>
        public static string[] Defined(string gridId) =>
            Db.Query("SELECT field FROM griddef WHERE grid_id = @p0 ORDER BY stt", gridId).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0]).Trim()).ToArray();

        public static void Assert(bool condition, string what)
        {
            if (!condition) throw new Exception("Failed: " + what);
        }
    }
}
