namespace voucher
{
    partial class frmDataFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.txtTen_Kh = new FA.Form.Control.FALabel();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.faLabel22 = new FA.Form.Control.FALabel();
            this.txtSo_dh = new FA.Form.Control.FATextBoxPadL();
            this.btnOk = new FA.Form.Control.FAButton();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtMa_Kh);
            this.faGroupBox1.Controls.Add(this.faLabel7);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct1);
            this.faGroupBox1.Controls.Add(this.txtTen_Kh);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Controls.Add(this.faLabel22);
            this.faGroupBox1.Controls.Add(this.txtSo_dh);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(377, 81);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(95, 10);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Kh.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Kh.Size = new System.Drawing.Size(85, 20);
            this.txtMa_Kh.TabIndex = 0;
            this.txtMa_Kh.Tag = "#NB#";
            this.txtMa_Kh.Validated += new System.EventHandler(this.txtMa_Kh_Validated);
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(11, 14);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 85;
            this.faLabel7.Tag = "#L=005#";
            this.faLabel7.Value = "Mã NCC";
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.White;
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_Ct1.Location = new System.Drawing.Point(95, 32);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 1;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // txtTen_Kh
            // 
            this.txtTen_Kh.AutoSize = true;
            this.txtTen_Kh.Location = new System.Drawing.Point(186, 14);
            this.txtTen_Kh.Name = "txtTen_Kh";
            this.txtTen_Kh.Size = new System.Drawing.Size(56, 13);
            this.txtTen_Kh.TabIndex = 86;
            this.txtTen_Kh.Tag = null;
            this.txtTen_Kh.Value = "";
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(12, 35);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 56;
            this.faLabel2.Tag = "#L=946#";
            this.faLabel2.Value = "Từ ngày";
            // 
            // faLabel22
            // 
            this.faLabel22.AutoSize = true;
            this.faLabel22.Location = new System.Drawing.Point(12, 58);
            this.faLabel22.Name = "faLabel22";
            this.faLabel22.Size = new System.Drawing.Size(54, 13);
            this.faLabel22.TabIndex = 58;
            this.faLabel22.Tag = "#L=958#";
            this.faLabel22.Value = "Số phiếu nhập";
            // 
            // txtSo_dh
            // 
            this.txtSo_dh.BackColor = System.Drawing.Color.White;
            this.txtSo_dh.Items = null;
            this.txtSo_dh.Location = new System.Drawing.Point(95, 55);
            this.txtSo_dh.MaxLength = 0;
            this.txtSo_dh.Name = "txtSo_dh";
            this.txtSo_dh.OldValue = null;
            this.txtSo_dh.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_dh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_dh.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_dh.Size = new System.Drawing.Size(85, 20);
            this.txtSo_dh.TabIndex = 2;
            this.txtSo_dh.Tag = null;
            this.txtSo_dh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_dh.TrimStart = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(13, 82);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Tag = "#L=961#";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmDataFilter
            // 
            this.ClientSize = new System.Drawing.Size(385, 112);
            this.Controls.Add(this.faGroupBox1);
            this.Controls.Add(this.btnOk);
            this.Name = "frmDataFilter";
            this.Load += new System.EventHandler(this.frmDataFilter_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private FA.Form.Control.FAGroupBox faGroupBox1;
        public FA.Form.Control.FADateTime txtNgay_Ct1;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FALabel faLabel22;
        public FA.Form.Control.FATextBoxPadL txtSo_dh;
        public FA.Form.Control.FATextBox txtMa_Kh;
        private FA.Form.Control.FALabel faLabel7;
        private FA.Form.Control.FALabel txtTen_Kh;
        private FA.Form.Control.FAButton btnOk;
    }
}
