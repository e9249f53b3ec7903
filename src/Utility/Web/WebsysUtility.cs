using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRATALOR.Utility.Tree;

namespace BRATALOR.Utility.Web
{
    /// <summary>
    /// Helpers for the web controls of the pages.
    /// </summary>
    public static class WebsysUtility
    {
        /// <summary>
        /// Selects the item with this value; no item is selected when none has it.
        /// </summary>
        public static void SetListControlIndex(ListControl control, String value)
        {
            control.SelectedIndex = control.Items.IndexOf(control.Items.FindByValue(value));
        }

        /// <summary>
        /// Binds the list control to the objects, showing textField and keeping valueField.
        /// </summary>
        public static void BindListControl(ListControl control, IList data, String textField, String valueField)
        {
            control.DataSource = data;
            control.DataTextField = textField;
            control.DataValueField = valueField;
            control.DataBind();
        }

        /// <summary>
        /// Puts the tree into the TreeView, each node's text as text and value as value; with a
        /// navigateUrl, a node opens that URL followed by its value in the target window.
        /// </summary>
        public static void FillTreeView(TreeView treeView, TreeSet tree, String navigateUrl, String target)
        {
            treeView.Nodes.Clear();
            if (tree != null) treeView.Nodes.Add(ToTreeNode(tree, navigateUrl, target));
        }

        private static TreeNode ToTreeNode(TreeSet tree, String navigateUrl, String target)
        {
            TreeNode node = new TreeNode(tree.Text, tree.Value);
            if (navigateUrl != "")
            {
                node.NavigateUrl = navigateUrl + tree.Value;
                node.Target = target;
            }
            foreach (TreeSet child in tree.Children)
            {
                node.ChildNodes.Add(ToTreeNode(child, navigateUrl, target));
            }
            return node;
        }

        /// <summary>
        /// The text of the first TextBox in the cell.
        /// </summary>
        public static String GetCellItemTextBoxValue(TableCell cell)
        {
            return ((TextBox)FindControl(cell, control => control is TextBox)).Text;
        }

        /// <summary>
        /// The selected value of the first DropDownList in the cell.
        /// </summary>
        public static String GetCellItemDropListValue(TableCell cell)
        {
            return ((DropDownList)FindControl(cell, control => control is DropDownList)).SelectedValue;
        }

        /// <summary>
        /// The control with this ID in the cell.
        /// </summary>
        public static Control GetCellItemWebControl(TableCell cell, String id)
        {
            return FindControl(cell, control => control.ID == id);
        }

        private static Control FindControl(Control parent, Predicate<Control> match)
        {
            foreach (Control control in parent.Controls)
            {
                if (match(control)) return control;
                Control found = FindControl(control, match);
                if (found != null) return found;
            }
            return null;
        }
    }
}
