using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using FA.Global;

namespace FA.Form.Control
{
    public class FAForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Closing a form validates only the control being left, as on Windows (Mono's own close
        /// validates every box, which would run each box's look-up).
        /// </summary>
        public override bool ValidateChildren()
        {
            return Validate();
        }
    }

    public class FAButton : Button
    {
    }

    public class FAGroupBox : GroupBox
    {
    }

    public class FATabControl : TabControl
    {
    }

    /// <summary>A check box whose bindable Value is 1 (checked) or 0.</summary>
    public class FACheckBox : CheckBox
    {
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return Checked ? 1 : 0; }
            set { Checked = Public.Get_Int(value) == 1; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }

    public class FALabel : C1.Win.C1Input.C1Label
    {
    }

    /// <summary>A text box that remembers the value it had when the user entered it (OldValue).</summary>
    public class FATextBox : C1TextBox
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }
        public Color BorderColor { get; set; }
        /// <summary>The values allowed, separated by '|' (e.g. "0|1"); null allows any.</summary>
        public string Items { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(Items) && Array.IndexOf(Items.Split('|'), Text.Trim()) < 0)
                Value = OldValue;
            base.OnValidating(e);
        }
    }

    /// <summary>A right-aligned number box; TrimStart drops the leading blanks of its value.</summary>
    public class FATextBoxPadL : FATextBox
    {
        public bool TrimStart { get; set; }

        public override object Value
        {
            get { object v = base.Value; return TrimStart && v is string s ? s.TrimStart() : v; }
            set { base.Value = value; }
        }
    }

    public class FADateTime : C1DateEdit
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }
        public bool EmptyAsNull { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    public class FANumeric : C1NumericEdit
    {
        public object OldValue { get; set; }

        protected FANumeric(string formatOption)
        {
            FormatType = FormatTypeEnum.CustomFormat;
            try { CustomFormat = Options.Str(formatOption); }
            catch (Exception) { CustomFormat = ""; }
        }

        public FANumeric()
        {
        }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    public class FANumericSoLuong : FANumeric
    {
        public FANumericSoLuong() : base("FORMAT_SO_LUONG") { }
    }

    public class FANumericTien : FANumeric
    {
        public FANumericTien() : base("FORMAT_TIEN") { }
    }

    public class FANumericTienNt : FANumeric
    {
        public FANumericTienNt() : base("FORMAT_TIEN_NT") { }
    }

    public class FANumericTyGia : FANumeric
    {
        public FANumericTyGia() : base("FORMAT_TY_GIA") { }
    }

    /// <summary>One entry of a combo: the text shown and the value kept.</summary>
    public class FAList
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A drop-down list of FAList entries whose bindable Value is the selected value.</summary>
    public class FACombo : C1.Win.C1List.C1Combo
    {
        private FAList[] list = new FAList[0];

        public event EventHandler ValueChanged;
        public object OldValue { get; set; }

        public FAList[] List
        {
            get { return list; }
            set
            {
                list = value ?? new FAList[0];
                Items.Clear();
                DisplayMember = "Display";
                Items.AddRange(list);
            }
        }

        /// <summary>Selects the entry with that value.</summary>
        public FAList select
        {
            set { if (value != null) Value = value.Value; }
        }

        /// <summary>Entries as "value|display", separated by AddItemSeparator.</summary>
        public string ItemsString
        {
            set
            {
                if (value == null) return;
                System.Collections.Generic.List<FAList> l = new System.Collections.Generic.List<FAList>();
                foreach (string item in value.Split(AddItemSeparator))
                {
                    string[] p = item.Split('|');
                    l.Add(new FAList { Value = p[0], Display = p.Length > 1 ? p[1] : p[0] });
                }
                List = l.ToArray();
            }
        }

        /// <summary>The value of the selected entry.</summary>
        public new object SelectedValue
        {
            get { return Value; }
        }

        public object Value
        {
            get { return SelectedIndex >= 0 && SelectedIndex < list.Length ? list[SelectedIndex].Value : null; }
            set
            {
                string v = Public.Get_String(value).Trim();
                for (int i = 0; i < list.Length; i++)
                    if ((list[i].Value ?? "").Trim() == v) { SelectedIndex = i; return; }
            }
        }

        private bool valueChangedRaised;

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            valueChangedRaised = true;
            base.OnSelectedValueChanged(e);
        }

        /// <summary>A new selection is a new value, with or without a data source.</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            valueChangedRaised = false;
            base.OnSelectedIndexChanged(e);
            if (!valueChangedRaised) OnSelectedValueChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }
}
