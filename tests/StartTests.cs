/*
 * Tests that start the voucher program and check which vouchers it loads after login. Each test
 * seeds the database through Db, then calls App.Run with a voucher type code, an optional record
 * key and an optional user and password. App.Run's callback receives the main form and asserts on
 * the static state of voucherlib and on the form's controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using vl = voucherlib.voucherlib;

namespace VoucherTests
{
    public class StartTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the reset runs before every test and data
        /// seeded by one test cannot leak into another.
        /// </summary>
        public StartTests() { Db.Reset(); }

        [Fact]
        public void LoginShowsNewestVouchersOfTheUnitWithLinesAndTotals()
        {
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 5), lines: new object[] { "VT01", 1, 500, "VT02", 3, 100 });
            // This voucher belongs to unit CN2, so the count of 2 checked below covers only RQ2A
            // and RQ2B.
            Db.AddVoucher("RQ2C", "000003", new DateTime(2026, 12, 6), ma_dvcs: "CN2", lines: new object[] { "VT01", 1, 1 });
            App.Run(new[] { "RQ2" }, f =>
            {
                Assert.Equal(2, vl.ListDataViews[0].Count);
                // RQ2B has the latest date (5 Dec) of the two vouchers in the unit, so it becomes
                // the current voucher.
                Assert.Equal("RQ2B", vl.curVoucherID);
                Assert.Equal("000002", f.Controls.Find("txtSo_Ct", true)[0].Text.Trim());
                Assert.Equal(2, vl.ListDataViews[1].Count);
                // The grid reports one row more than the voucher's detail lines, so two lines show
                // as a count of 3.
                Assert.Equal(2, vl.ListGridDetails[0].Rows.Count - 1);
                // 800 is RQ2B's total: 1 × 500 plus 3 × 100.
                Assert.Equal(800m, FA.Global.Public.Get_Decimal(((FA.Form.Control.FANumeric)f.Controls.Find("txtT_Tt_Nt", true)[0]).Value));
                Assert.Contains(f.Menu.MenuItems[0].MenuItems.Cast<MenuItem>(), m => m.Text == "Lấy từ phiếu yêu cầu PR1");
                // Next moves to the older voucher RQ2A, which has a single line.
                App.Click("Next");
                Assert.Equal("RQ2A", vl.curVoucherID);
                Assert.Equal(1, vl.ListDataViews[1].Count);
                Assert.False(f.txtMa_Kh.Enabled);
            });
        }

        [Fact]
        public void ARecordKeyLoadsExactlyThatVoucherInTheUnitsOfTheUser()
        {
            Db.Exec("INSERT INTO users (user_id, user_name, password, is_admin, ma_dvcs, dvcs_rights) VALUES (3, 'kt', 'pw', 0, 'CTY', 'CTY,CN2'); INSERT INTO user_rights VALUES (3, 'PORequest2', 'read')");
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2C", "000003", new DateTime(2026, 12, 6), ma_dvcs: "CN2", lines: new object[] { "VT01", 1, 1 });
            Db.AddVoucher("RQ2D", "000004", new DateTime(2026, 12, 6), ma_dvcs: "CN3", lines: new object[] { "VT01", 1, 1 });
            // The second argument is a record key, and CN2 is among the units in user kt's rights.
            App.Run(new[] { "RQ2", "RQ2C" }, f =>
            {
                Assert.Equal(1, vl.ListDataViews[0].Count);
                Assert.Equal("RQ2C", vl.curVoucherID);
            }, "kt", "pw");
            // CN3 is not in kt's unit rights, so the key loads nothing.
            App.Run(new[] { "RQ2", "RQ2D" }, f => Assert.Equal(0, vl.ListDataViews[0].Count), "kt", "pw");
        }

        [Fact]
        public void AUserWithoutTheReadRightSeesOnlyTheirOwnVouchers()
        {
            // User nv holds only the edit right on this voucher type, not read.
            Db.Exec("INSERT INTO users (user_id, user_name, password, is_admin, ma_dvcs) VALUES (2, 'nv', 'pw', 0, 'CTY'); INSERT INTO user_rights VALUES (2, 'PORequest2', 'edit')");
            Db.AddVoucher("RQ2A", "000001", new DateTime(2026, 12, 1), user: 1, lines: new object[] { "VT01", 2, 1000 });
            Db.AddVoucher("RQ2B", "000002", new DateTime(2026, 12, 2), user: 2, lines: new object[] { "VT01", 2, 1000 });
            App.Run(new[] { "RQ2" }, f =>
            {
                Assert.Equal(1, vl.ListDataViews[0].Count);
                Assert.Equal("RQ2B", vl.curVoucherID);
            }, "nv", "pw");
            // RQ2A was created by user 1, so nv cannot load it even by its key.
            App.Run(new[] { "RQ2", "RQ2A" }, f => Assert.Equal(0, vl.ListDataViews[0].Count), "nv", "pw");
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndCancelEndsTheProgram()
        {
            bool loaded = false;
            // The handlers are queued before App.Run and act in order on each login form as it
            // appears: first a bad password, then Cancel.
            App.Expect<FA.Global.frmLogin>(f => { f.txtUser.Text = "admin"; f.txtPassword.Text = "bad"; f.btnOk.PerformClick(); });
            var msg = App.Answer(DialogResult.OK);
            App.Expect<FA.Global.frmLogin>(f => f.btnCancel.PerformClick());
            // No user is passed here, so the queued login handlers drive the login.
            App.Run(new[] { "RQ2" }, f => loaded = true, null);
            Assert.False(loaded);
            Assert.Equal("Tên đăng nhập hoặc mật khẩu không đúng", msg.Single());
        }
    }
}
