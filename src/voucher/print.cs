/*
 * A fixed-size dialog that places four captioned inputs and three buttons at absolute pixel
 * positions, with captions in Vietnamese or English according to Public.M_LAN. The caller shows it
 * modally and then reads the public input fields. The DialogResult of the clicked button tells the
 * caller which action was chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
    /// <summary>The print dialog: title, copies, report and original-document count; Preview gives Yes, Print OK.</summary>
    public class print : FAForm
    {
        public FATextBox txtTitle = new FATextBox();
        public FANumeric txtSo_Lien = new FANumeric();
        public FACombo cboMau_Bao_Cao = new FACombo();
        public FANumeric txtSo_Ct_Goc = new FANumeric();
        public Button cmdPreview = new Button { DialogResult = DialogResult.Yes };
        public Button cmdPrint = new Button { DialogResult = DialogResult.OK };
        public Button cmdCancel = new Button { DialogResult = DialogResult.Cancel };

        public print()
        {
            bool v = Public.M_LAN == "V";
            Text = v ? "In chứng từ" : "Print";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 170);
            AddRow(v ? "Mẫu báo cáo" : "Report", cboMau_Bao_Cao, 10, 290);
            AddRow(v ? "Tiêu đề" : "Title", txtTitle, 38, 290);
            AddRow(v ? "Số liên" : "Copies", txtSo_Lien, 66, 60);
            AddRow(v ? "Số chứng từ gốc" : "Original documents", txtSo_Ct_Goc, 94, 60);
            AddButton(cmdPreview, v ? "&Xem" : "Pre&view", 120);
            AddButton(cmdPrint, v ? "&In" : "&Print", 210);
            AddButton(cmdCancel, v ? "&Hủy" : "&Cancel", 300);
            // Enter closes the dialog as a preview rather than a print, and Escape closes it as
            // Cancel.
            AcceptButton = cmdPreview;
            CancelButton = cmdCancel;
        }

        /// <summary>
        /// The caption sits at x 10 and the box at x 120. The label is moved down 3 pixels so its
        /// text lines up with the 21-pixel box. The callers space the rows 28 pixels apart.
        /// </summary>
        private void AddRow(string caption, System.Windows.Forms.Control box, int top, int width)
        {
            Label l = new Label { Text = caption };
            l.SetBounds(10, top + 3, 105, 20);
            box.SetBounds(120, top, width, 21);
            Controls.Add(l);
            Controls.Add(box);
        }

        private void AddButton(Button b, string text, int left)
        {
            b.Text = text;
            // Every button sits at y 132, so its bottom edge (132 + 26 = 158) stays inside the
            // 170-pixel client height.
            b.SetBounds(left, 132, 85, 26);
            Controls.Add(b);
        }
    }
}
