/*
 * Binds, through a whole control tree, each control whose name starts with a prefix and that has a
 * Value property to the view's column named by the rest of its name. A menu builder reads the menu
 * rows of a system id and turns each second-level row into an item that calls, by reflection, the
 * form's public parameterless method named in that row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FA.Form
{
    /// <summary>Binds the controls named prefix + column to the columns of a view, through their Value.</summary>
    public class DBindings
    {
        public static void Set(string prefix, System.Windows.Forms.Control parent, DataView view)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && c.GetType().GetProperty("Value") != null)
                {
                    // Prefix "txt" and control "txtMa_kh" give column "Ma_kh"; the column lookup
                    // ignores case, and ColumnName supplies the real spelling.
                    string column = c.Name.Substring(prefix.Length);
                    // Dropping any earlier binding lets Set run again for a new view, since a
                    // second binding of Value would be rejected.
                    Binding old = c.DataBindings["Value"];
                    if (old != null)
                    {
                        // Mono keeps a removed binding listening to the control: stop it writing into its old row.
                        old.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                        c.DataBindings.Remove(old);
                    }
                    if (view.Table.Columns.Contains(column))
                        c.DataBindings.Add(new Binding("Value", view, view.Table.Columns[column].ColumnName, false, DataSourceUpdateMode.OnPropertyChanged));
                }
                // Recursion covers matched controls too, so nested containers are bound.
                Set(prefix, c, view);
            }
        }
    }

    /// <summary>The main menu of a system id: each item calls the form's public method of that name.</summary>
    public class MenuLib
    {
        private readonly System.Windows.Forms.Form form;
        private readonly string sysId;

        public MenuLib(System.Windows.Forms.Form form, string sysId)
        {
            this.form = form;
            this.sysId = sysId;
        }

        public void AddMenuToForm()
        {
            DataTable dt = FA.Global.Sql.Query(FA.Global.Public.syscn, "SELECT * FROM menu WHERE sysid = @p0 ORDER BY stt", sysId);
            MainMenu menu = new MainMenu();
            string textCol = FA.Global.Public.M_LAN == "V" ? "text_v" : "text_e";
            // Top items have parent 0; their children name the parent's stt, so only two levels
            // are built.
            foreach (DataRow top in dt.Select("[parent] = 0", "stt"))
            {
                MenuItem mi = menu.MenuItems.Add(FA.Global.Public.Get_String(top[textCol]));
                foreach (DataRow dr in dt.Select("[parent] = " + FA.Global.Public.Get_Int(top["stt"]), "stt"))
                {
                    string method = FA.Global.Public.Get_String(dr["method"]).Trim();
                    // method is declared inside the loop, so each handler keeps its own name.
                    MenuItem item = new MenuItem(FA.Global.Public.Get_String(dr[textCol]), (s, e) => Invoke(method));
                    int shortcut = FA.Global.Public.Get_Int(dr["shortcut"]);
                    if (shortcut != 0) item.Shortcut = (Shortcut)shortcut;
                    mi.MenuItems.Add(item);
                }
            }
            form.Menu = menu;
        }

        private void Invoke(string method)
        {
            try
            {
                // With no matching method GetMethod returns null and the call throws; reflection
                // wraps the method's own failures, so the inner exception is what gets reported.
                form.GetType().GetMethod(method, Type.EmptyTypes).Invoke(form, null);
            }
            catch (Exception ex)
            {
                FA.Global.Public.PrintError(ex.InnerException ?? ex);
            }
        }
    }
}
