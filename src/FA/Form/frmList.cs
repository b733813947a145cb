using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Business;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// The browse window of a business object: reads boObject, shows the first table of its data
    /// set in grdLookUp, and routes its menu and toolbar to the handlers the caller sets.
    /// </summary>
    public class frmList : FAForm
    {
        public static BusinessTier boObject;
        public static DataSet ds;
        public static DataView dv;
        public static DataRowView drv;
        public static frmList FormList;
        public static EventHandler menuEventHandler;
        public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;

        public FAGrid grdLookUp = new FAGrid();
        public CurrencyManager cm;
        public ToolBar tbList = new ToolBar();
        /// <summary>Menu texts separated by ','; "-" is a separator.</summary>
        public string MenuItemsTexts = "";
        /// <summary>Shortcut of each menu item (Keys values), separated by ','.</summary>
        public string MenuItemsShortCuts = "";
        /// <summary>Toolbar pictures, one button each, separated by ','.</summary>
        public string MenuItemsPics = "";
        /// <summary>When set, the list opens only for a user with the read right.</summary>
        public bool SetSecurity = true;

        public frmList()
        {
            grdLookUp.Dock = DockStyle.Fill;
            grdLookUp.AllowAddNew = grdLookUp.AllowDelete = false;
            Controls.Add(grdLookUp);
            // The binding leaves the current row in edit (Mono), where a value the caller's key handling
            // sets (a tick) stays pending and row filters miss it: that edit ends first.
            grdLookUp.KeyUp += (s, e) => { if (cm != null) cm.EndCurrentEdit(); };
        }

        protected override void OnLoad(EventArgs e)
        {
            if (SetSecurity && !Security.CheckRights("read"))
            {
                Msg.Alert(SysMessage.Str("006"));
                Close();
                return;
            }
            BuildMenu();
            ds = boObject.ReadData();
            dv = new DataView(ds.Tables[0]);
            grdLookUp.SetDataBinding(dv, null);
            cm = (CurrencyManager)BindingContext[dv];
            cm.PositionChanged += (s, a) => drv = cm.Position >= 0 && cm.Position < cm.Count ? (DataRowView)cm.Current : null;
            drv = cm.Count > 0 ? (DataRowView)cm.Current : null;
            base.OnLoad(e);
        }

        private void BuildMenu()
        {
            MainMenu menu = new MainMenu();
            MenuItem top = menu.MenuItems.Add(Public.M_LAN == "V" ? "&Thực hiện" : "&Actions");
            string[] texts = MenuItemsTexts.Split(','), keys = MenuItemsShortCuts.Split(',');
            for (int i = 0; i < texts.Length; i++)
            {
                MenuItem mi = top.MenuItems.Add(texts[i]);
                if (texts[i] == "-") continue;
                if (menuEventHandler != null) mi.Click += menuEventHandler;
                if (i < keys.Length && Public.Get_Int(keys[i]) != 0) mi.Shortcut = (Shortcut)Public.Get_Int(keys[i]);
            }
            Menu = menu;

            ImageList images = new ImageList();
            string[] pics = MenuItemsPics.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < pics.Length; i++)
            {
                images.Images.Add(new Bitmap(16, 16));
                tbList.Buttons.Add(new ToolBarButton { ImageIndex = i, ToolTipText = pics[i] });
            }
            tbList.ImageList = images;
            if (toolbarButtonClickEventHandler != null) tbList.ButtonClick += toolbarButtonClickEventHandler;
            Controls.Add(tbList);
        }
    }
}
