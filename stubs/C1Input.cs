// Stand-in for the outside C1.Win.C1Input control library (not available here): small working replacement on Windows Forms.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum
    {
        DefaultFormat = 0,
        StandardNumber = 2,
        ShortDate = 18,
        CustomFormat = 30,
    }

    [Flags]
    public enum DropDownControlButtonFlags
    {
        None = 0,
        DropDown = 2,
    }

    public enum PostValidationTypeEnum
    {
        AlwaysTrue = 1,
    }

    public enum PreValidationTypeEnum
    {
        None = 1,
    }

    [Flags]
    public enum PreValidationInheritFlags
    {
        Mask = 1,
        CharValidator = 2,
        CharacterCasing = 4,
        FormatType = 8,
        Nullable = 16,
        Visible = 32,
    }

    public class PostValidation
    {
        public PostValidationTypeEnum Validation { get; set; } = PostValidationTypeEnum.AlwaysTrue;
    }

    public class PreValidation
    {
        public PreValidationInheritFlags Inherit { get; set; }
        public PreValidationTypeEnum Validation { get; set; } = PreValidationTypeEnum.None;
    }

    /// <summary>Text box holding a typed Value; the text shows the formatted value and typed text is parsed back.</summary>
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private object _value = DBNull.Value;
        private string _shownText = "";   // text last written by the control itself
        private bool _formatting;
        private FormatTypeEnum _formatType = FormatTypeEnum.DefaultFormat;
        private string _customFormat = "";

        public event EventHandler ValueChanged;

        /// <summary>The value; reading it while the text has been edited returns the parsed text.</summary>
        [Bindable(true)]
        public virtual object Value
        {
            get { return IsEdited ? ParseText(Text) : _value; }
            set { SetValueCore(Coerce(value), true); }
        }

        public FormatTypeEnum FormatType
        {
            get { return _formatType; }
            set { _formatType = value; ShowValue(); }
        }

        public string CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value ?? ""; ShowValue(); }
        }

        /// <summary>
        /// This is only stored: the stub draws no drop-down button, unlike C1, which shows one when
        /// DropDown is set.
        /// </summary>
        public DropDownControlButtonFlags VisibleButtons { get; set; }

        /// <summary>
        /// Stored only: this stub applies neither validation setting, while C1 runs the configured
        /// pre- and post-validation on input.
        /// </summary>
        public PostValidation PostValidation { get; } = new PostValidation();

        public PreValidation PreValidation { get; } = new PreValidation();

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Value last set or committed, without parsing pending text.</summary>
        internal object CommittedValue => _value;

        /// <summary>Plain text boxes commit on every user text change; typed editors only on validation.</summary>
        internal virtual bool CommitOnTextChanged => true;

        /// <summary>Converts a value given to the setter into the value type the box holds.</summary>
        internal virtual object Coerce(object value)
        {
            return value ?? DBNull.Value;
        }

        private bool IsEdited => !string.Equals(Text, _shownText, StringComparison.Ordinal);

        protected virtual string FormatValue(object v)
        {
            if (v == null || v is DBNull) return "";
            return Convert.ToString(v, CultureInfo.CurrentCulture) ?? "";
        }

        protected virtual object ParseText(string text)
        {
            return text ?? "";
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private void SetValueCore(object newValue, bool reformat)
        {
            if (newValue == null) newValue = DBNull.Value;
            bool changed = !object.Equals(_value, newValue);
            _value = newValue;
            if (reformat) ShowValue();
            else _shownText = Text;
            if (changed) OnValueChanged(EventArgs.Empty);
        }

        private void ShowValue()
        {
            string text = FormatValue(_value) ?? "";
            _shownText = text;
            if (string.Equals(Text, text, StringComparison.Ordinal)) return;
            _formatting = true;
            try { Text = text; }
            finally { _formatting = false; }
            _shownText = Text;
        }

        /// <summary>Parses pending user text into Value (raising ValueChanged when it differs).</summary>
        private void CommitText(bool reformat)
        {
            if (!IsEdited) return;
            SetValueCore(ParseText(Text), reformat);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_formatting && CommitOnTextChanged) CommitText(false);
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            CommitText(true);
            base.OnValidating(e);
        }
    }

    /// <summary>Numeric box: Value is a boxed decimal or DBNull.Value.</summary>
    public class C1NumericEdit : C1TextBox
    {
        internal override bool CommitOnTextChanged => false;

        internal override object Coerce(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return DBNull.Value;
                case decimal d:
                    return d;
                case string s:
                    return TryParseNumber(s, out object parsed) ? parsed : CommittedValue;
                case IConvertible c:
                    return Convert.ToDecimal(c, CultureInfo.InvariantCulture);
                default:
                    throw new ArgumentException("Value must be a number.", nameof(value));
            }
        }

        protected override string FormatValue(object v)
        {
            if (!(v is decimal d)) return base.FormatValue(v);
            var culture = CultureInfo.CurrentCulture;
            if (FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat))
                return d.ToString(CustomFormat, culture);
            if (FormatType == FormatTypeEnum.StandardNumber)
                return d.ToString("N", culture);
            return d.ToString(culture);
        }

        protected override object ParseText(string text)
        {
            return TryParseNumber(text, out object parsed) ? parsed : CommittedValue;
        }

        private static bool TryParseNumber(string text, out object result)
        {
            result = DBNull.Value;
            if (string.IsNullOrWhiteSpace(text)) return true;
            text = text.Trim();
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d)
                || decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                result = d;
                return true;
            }
            return false;
        }
    }

    /// <summary>Date box: Value is a boxed DateTime or DBNull.Value.</summary>
    public class C1DateEdit : C1TextBox
    {
        internal override bool CommitOnTextChanged => false;

        private string DisplayPattern =>
            FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat) ? CustomFormat : "d";

        internal override object Coerce(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return DBNull.Value;
                case DateTime dt:
                    return dt;
                case string s:
                    return TryParseDate(s, out object parsed) ? parsed : CommittedValue;
                default:
                    return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            }
        }

        protected override string FormatValue(object v)
        {
            if (v is DateTime dt) return dt.ToString(DisplayPattern, CultureInfo.CurrentCulture);
            return base.FormatValue(v);
        }

        protected override object ParseText(string text)
        {
            return TryParseDate(text, out object parsed) ? parsed : CommittedValue;
        }

        private bool TryParseDate(string text, out object result)
        {
            result = DBNull.Value;
            if (string.IsNullOrWhiteSpace(text)) return true;
            text = text.Trim();
            var culture = CultureInfo.CurrentCulture;
            if (DateTime.TryParseExact(text, DisplayPattern, culture, DateTimeStyles.AllowWhiteSpaces, out DateTime dt)
                || DateTime.TryParse(text, culture, DateTimeStyles.AllowWhiteSpaces, out dt))
            {
                result = dt;
                return true;
            }
            return false;
        }
    }

    /// <summary>Label showing a Value as its text.</summary>
    public class C1Label : Label, ISupportInitialize
    {
        private object _value;

        [Bindable(true)]
        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
