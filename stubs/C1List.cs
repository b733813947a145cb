// Stand-in for the outside C1.Win.C1List control library (not available here): small working replacement on Windows Forms.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    /// <summary>Look settings holder that designers create and assign.</summary>
    public class Style
    {
    }

    public enum LineStyleEnum
    {
        None,
        Single,
        Raised,
        Inset,
    }

    public enum ComboStyleEnum
    {
        DropdownCombo,
        DropdownList,
    }

    public class GridLines
    {
        public Color Color { get; set; } = SystemColors.ControlDark;
        public LineStyleEnum Style { get; set; } = LineStyleEnum.None;
    }

    /// <summary>Drop-down list of value/display pairs filled through DataSource/DisplayMember/ValueMember.</summary>
    public class C1Combo : ComboBox, ISupportInitialize
    {
        public C1Combo()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>DropdownList lets the user only pick from the list; DropdownCombo also allows typing.</summary>
        public ComboStyleEnum ComboStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyleEnum.DropdownList : ComboStyleEnum.DropdownCombo; }
            set { DropDownStyle = value == ComboStyleEnum.DropdownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public char AddItemSeparator { get; set; } = ';';
        public string Caption { get; set; } = "";
        /// <summary>
        /// The caption, style and editor settings here are only stored, and this stub never draws
        /// them; the C1 control uses them for its look.
        /// </summary>
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Font EditorFont { get; set; }
        public Color EditorForeColor { get; set; }
        public int EditorHeight { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public List<Image> Images { get; } = new List<Image>();
        public long MatchEntryTimeout { get; set; } = 2000;
        public Cursor MouseCursor { get; set; }
        public Style OddRowStyle { get; set; }
        public GridLines RowDivider { get; } = new GridLines();
        public Color RowSubDividerColor { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }
        public string PropBag { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
