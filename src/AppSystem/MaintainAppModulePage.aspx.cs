/*
 * Lets a user search, add and edit application modules on one page. btnSearch_Click binds matching
 * modules to the grid; selecting a row loads that module into the detail panel and keeps its id in
 * view state, while btnAddNew_Click opens the same panel empty. btnAdd_Click and btnUpdate_Click
 * both build the module with PrepareForSubmit, which flags each empty or invalid field on its own
 * validator. They then store it through AppModuleDao and redirect back with a type query value,
 * which Page_Load turns into a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BRATALOR.Utility.Web;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.DataAccess;
 
namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// The detail panel works in two modes that share the same fields: add (btnAdd shown, code
    /// editable) and update (btnUpdate shown, code locked).
    /// </summary>
    public class System_MaintainAppModulePage : WebPageBase
    {
        #region Controls Declaration
        /// <summary>
        /// ASP.NET assigns the markup's controls to these fields by ID; each input box has a
        /// CustomValidator that PrepareForSubmit sets invalid by hand.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblModuleTitle;
        protected System.Web.UI.WebControls.Label lblSearchModuleName;
        protected System.Web.UI.WebControls.TextBox txtSearchModuleName;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.GridView gvModules;
        protected System.Web.UI.WebControls.CustomValidator cvPage;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel pnDetail;
        protected System.Web.UI.WebControls.Label lblTitle;       
        protected System.Web.UI.WebControls.Label lblModuleCode;
        protected System.Web.UI.WebControls.TextBox txtModuleCode;
        protected System.Web.UI.WebControls.CustomValidator cvModuleCode;
        protected System.Web.UI.WebControls.Label lblModuleName;
        protected System.Web.UI.WebControls.TextBox txtModuleName;
        protected System.Web.UI.WebControls.CustomValidator cvModuleName;
        protected System.Web.UI.WebControls.Label lblModuleDesc;
        protected System.Web.UI.WebControls.TextBox txtModuleDesc;
        protected System.Web.UI.WebControls.CustomValidator cvModuleDesc;
        protected System.Web.UI.WebControls.Label lblSortId;
        protected System.Web.UI.WebControls.TextBox txtSortId;
        protected System.Web.UI.WebControls.CustomValidator cvSortId;
        protected System.Web.UI.WebControls.Label lblLogoFileName;
        protected System.Web.UI.WebControls.TextBox txtLogoFileName;
        protected System.Web.UI.WebControls.CustomValidator cvLogoFileName;
        protected System.Web.UI.WebControls.Label lblStartPageUrl;
        protected System.Web.UI.WebControls.TextBox txtStartPageUrl;
        protected System.Web.UI.WebControls.CustomValidator cvStartPageUrl;
        protected System.Web.UI.WebControls.Label lblPrivilegeList;
        protected System.Web.UI.WebControls.TextBox txtPrivilegeList;
        protected System.Web.UI.WebControls.CustomValidator cvPrivilegeList;
        protected System.Web.UI.WebControls.Label lblStatusCode;
        protected System.Web.UI.WebControls.DropDownList ddlStatusCode;
        protected System.Web.UI.WebControls.CustomValidator cvStatusCode;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnCancel;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public System_MaintainAppModulePage()
        {
            // XFCONF is the module code ConfigPage also uses; the inherited values are in place
            // before any page event runs.
            this.moduleCode = "XFCONF";
            this.doSwitchTree = true;
            this.showTree = false;
        }

        #region Web Events
      
        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
        { 
            // On the first request the labels get fixed English captions, and the type query value
            // left by a successful add or update picks the message to show.
            if (!IsPostBack)
            {
                lblLogoFileName.Text = "LogoFileName";               
                lblModuleCode.Text = "ModuleCode";               
                lblModuleDesc.Text = "ModuleDesc";                
                lblModuleName.Text = "ModuleName";
                lblModuleTitle.Text = "ModuleTitle";
                lblPrivilegeList.Text = "PrivilegeList";
                lblSearchModuleName.Text = "SearchModuleName";
                lblSortId.Text = "SortId";
                lblStartPageUrl.Text = "StartPageUrl";
                lblStatusCode.Text = "StatusCode";        
                lblTitle.Text = "Title";

                // Only "add" and "update" show a message; any other or missing type value shows
                // none.
                if (Request.QueryString["type"] == "add")
                {
                    ShowMessage("新增成功");                   
                }
                else if (Request.QueryString["type"] == "update")
                {
                    ShowMessage("修改成功");   
                }
            }
            else
            {
                // Any postback hides the message, so it is seen only on the page loaded right
                // after the redirect.
                lblMessage.Visible = false;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Search button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The keyword is trimmed before the lookup, so "  Home " searches for "Home".
            String keyword = txtSearchModuleName.Text.Trim();
            AppModuleDao moduleDao = new AppModuleDao();
            System.Data.DataTable dt = moduleDao.GetModuleListByName(keyword);
            gvModules.DataSource = dt;
            // The grid's first cell must hold the module id, because
            // gvModules_SelectedIndexChanged parses Cells[0].Text.
            gvModules.DataBind();
        }

        /// <summary>
        /// Add new button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>>    
        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            // Add mode: btnAdd shows and btnUpdate hides, so a later submit goes to btnAdd_Click.
            this.btnAdd.Visible = true;
            this.btnUpdate.Visible = false;

            // The module code can be edited only when adding; selecting a module disables it.
            this.txtModuleCode.Enabled = true;
            // Every text box is cleared so nothing is left from a module selected earlier.
            this.pnDetail.Visible = true;
            this.txtModuleCode.Text = "";
            this.txtModuleName.Text = "";
            this.txtModuleDesc.Text = "";
            this.txtSortId.Text = "";
            this.txtLogoFileName.Text = "";
            this.txtPrivilegeList.Text = "";
            this.txtStartPageUrl.Text = "";
            // Clearing the selection makes the first item show; PrepareForSubmit treats index 0 as
            // no status chosen, so a status must still be picked.
            this.ddlStatusCode.SelectedIndex = -1;
        }

        /// <summary>
        /// Add button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>>    
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Validate
            AppModuleMdl module = PrepareForSubmit();
            // Null means at least one field failed; the flagged validators stay invalid and
            // nothing is inserted.
            if (module == null) return;

            // Insert
            AppModuleDao moduleDao = new AppModuleDao();
            // The redirect after the insert issues a fresh GET, so Page_Load shows the add message
            // and a refresh does not post the insert again.
            moduleDao.InsertAppModule(module);

            // Go success
            Response.Redirect("MaintainAppModulePage.aspx?type=add");
        }

        /// <summary>
        /// Checks every field without stopping at the first failure, so all bad fields are flagged
        /// together. Each valid value is trimmed into a new AppModuleMdl, and the model is returned
        /// only when Page.IsValid holds. Page.IsValid also counts every other validator on the
        /// page, not just those set here.
        /// </summary>
        private AppModuleMdl PrepareForSubmit()
        {
            AppModuleMdl module = new AppModuleMdl();

            // Check input, prepare data
            if (txtModuleCode.Text.Trim() == "")
            {
                cvModuleCode.IsValid = false;
            }
            else
            {
                module.ModuleCode = this.txtModuleCode.Text.Trim();
            }

            if (txtModuleName.Text.Trim() == "")
            {
                cvModuleName.IsValid = false;
            }
            else
            {
                module.ModuleName = this.txtModuleName.Text.Trim();
            }

            if (txtModuleDesc.Text.Trim() == "")
            {
                cvModuleDesc.IsValid = false;
            }
            else
            {
                module.ModuleDesc = this.txtModuleDesc.Text.Trim();
            }

            int sortId;
            // Worked example: " 42 " trims to "42" and gives SortId 42; "-3" also parses and is
            // accepted.
            if (txtSortId.Text.Trim() == "" || !int.TryParse(this.txtSortId.Text.Trim(), out sortId))
            {
                cvSortId.IsValid = false;
            }
            else
            {
                // Text such as "1a", or a number beyond Int32, is rejected above like an empty value.
                module.SortId = sortId;
            }

            if (txtLogoFileName.Text.Trim() == "")
            {
                cvLogoFileName.IsValid = false;
            }
            else
            {
                module.LogoFileName = this.txtLogoFileName.Text.Trim();
            }

            if (txtStartPageUrl.Text.Trim() == "")
            {
                cvStartPageUrl.IsValid = false;
            }
            else
            {
                module.StartPageUrl = this.txtStartPageUrl.Text.Trim();
            }

            if (txtPrivilegeList.Text.Trim() == "")
            {
                cvPrivilegeList.IsValid = false;
            }
            else
            {
                module.PrivilegeList = this.txtPrivilegeList.Text.Trim();
            }

            // Index 0 counts as no choice, so only items from the second one on are accepted;
            // choosing the third item (index 2) stores its value.
            if (this.ddlStatusCode.SelectedIndex < 1)
            {
                cvStatusCode.IsValid = false;
            }
            else
            {
                module.StatusCode = this.ddlStatusCode.SelectedValue;
            }

            // Returning null rather than a partly filled model lets both callers stop with a
            // single null check.
            if (Page.IsValid) return module; else return null;
        }

        /// <summary>
        /// Update button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            // Validate
            AppModuleMdl module = PrepareForSubmit();
            if (module == null) return;
            // The id comes from ViewState["ModuleId"], written when a grid row was selected;
            // btnUpdate is made visible only on that path.
            module.ModuleId = int.Parse(ViewState["ModuleId"].ToString());

            // Update
            AppModuleDao moduleDao = new AppModuleDao();
            // The redirect after the update gives a fresh GET, so Page_Load shows the update
            // message.
            moduleDao.UpdateAppModule(module);

            // Go success
            Response.Redirect("MaintainAppModulePage.aspx?type=update");
        }

        /// <summary>
        /// Gridview rowIndex changed event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void gvModules_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Update mode: btnUpdate shows and btnAdd hides, the reverse of btnAddNew_Click.
            this.btnUpdate.Visible = true;
            this.btnAdd.Visible = false;

            AppModuleDao moduleDao = new AppModuleDao();
            AppModuleMdl module = null;

            // The id is read from the selected row's first cell text, so that column must stay
            // first and numeric.
            int moduleId = int.Parse(gvModules.SelectedRow.Cells[0].Text);
            module = moduleDao.GetModuleById(moduleId);
            // The id is kept in view state because btnUpdate_Click runs on a later postback and
            // needs it to set ModuleId.
            ViewState["ModuleId"] = module.ModuleId;
          
            txtModuleCode.Text = module.ModuleCode;
            // Disabling the box keeps the module code from being changed while editing an existing
            // module; btnAddNew_Click enables it again.
            txtModuleCode.Enabled = false;
            txtModuleName.Text = module.ModuleName;
            txtModuleDesc.Text = module.ModuleDesc;
            txtSortId.Text = module.SortId.ToString();
            txtLogoFileName.Text = module.LogoFileName;
            txtPrivilegeList.Text = module.PrivilegeList;
            txtStartPageUrl.Text = module.StartPageUrl;
            WebsysUtility.SetListControlIndex(this.ddlStatusCode, module.StatusCode);

            pnDetail.Visible = true;
        }

        /// <summary>
        /// Cancel button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Only hides the panel; the field values stay until btnAddNew_Click or a row selection
            // overwrites them.
            this.pnDetail.Visible = false;
        }
        #endregion

        #region Method
        /// <summary>
        /// Pairs the text with Visible = true; Page_Load hides the label again on the next
        /// postback.
        /// </summary>
        private void ShowMessage(String message)
        {
            this.lblMessage.Text = message;
            this.lblMessage.Visible = true;
        }
        #endregion
    }
}
