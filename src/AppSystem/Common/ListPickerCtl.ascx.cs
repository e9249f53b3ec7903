using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BRATALOR.SystemWebApp.AppSystem.Common
{
    /// <summary>
    /// User Control for list Picker
    /// </summary>
    public class System_Common_ListPickerCtl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox tbContent;
        protected System.Web.UI.WebControls.DropDownList drPicker;
        protected System.Web.UI.WebControls.LinkButton lbClear;

        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (! this.Page.IsPostBack)
            {
                // Items are filled only on the first request; afterwards the drop-down keeps them
                // through view state, so ValueList and TextList must be set before the first load.
                this.Init();
            }
        }  

        /// <summary>
        /// Load the data into picker pannel
        /// </summary>
        public void Init()
        {
            this.drPicker.Items.Clear();
            // The first item carries an empty value and works as the prompt; selecting it adds
            // nothing.
            this.drPicker.Items.Add(new ListItem("请选择", ""));
            // Values and texts are parallel ";"-separated lists. With ValueList "A;B" and TextList
            // "Apple;Banana", items are Apple=A and Banana=B. An empty ValueList still yields one
            // item with an empty value.
            String[] strValueArray = this.valueList.Split(";".ToCharArray());
            String[] strTextArray = this.textList.Split(";".ToCharArray());
            for (int i = 1; i <= strValueArray.Length; i++)
            {
                String strValue = strValueArray[i - 1];
                String strText = "";
                // When TextList is empty each value is shown as its own text; otherwise TextList
                // must have at least as many entries as ValueList, or indexing throws
                // IndexOutOfRangeException.
                if (this.textList.Length > 0) strText = strTextArray[i - 1]; else strText = strValue;

                this.drPicker.Items.Add(new ListItem(strText, strValue));
            }
        }

        /// <summary>
        /// Clean content button click event handling
        /// </summary>
        /// <param name="sender">Event trigger</param>
        /// <param name="e">Event Parann</param>
        protected void lbClear_Click(object sender, System.EventArgs e)
        {
            this.tbContent.Text = "";
        }

        /// <summary>
        /// Drop down list text change event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Param</param>
        protected void drPicker_TextChanged(object sender, System.EventArgs e)
        {
            String sValue = this.drPicker.SelectedValue;
            if (sValue.Trim() != "")
            { 
                // Each chosen value is appended with a trailing ";", so picking A then B gives
                // "A;B;"; picking the same value twice appends it twice.
                this.tbContent.Text += sValue + ";";
                // Resetting to the prompt item lets the same value trigger a change again on the
                // next pick.
                this.drPicker.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Value list
        /// </summary>
        private string valueList = "";
        /// <summary>
        /// Set Valuelist.
        /// </summary>
        public String ValueList
        { set { this.valueList = value; } }

        /// <summary>
        /// Text list
        /// </summary>
        private string textList = "";
        /// <summary>
        /// Set Textlist.
        /// </summary>
        public String TextList
        { set { textList = value; } }

        /// <summary>
        /// Get/Set Content
        /// </summary>
        public String Text
        {
            get { return this.tbContent.Text; }
            set { this.tbContent.Text = value; }
        }
    }
}
