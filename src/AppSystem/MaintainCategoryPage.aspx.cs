/*
 * Maintains the resource tree: a TreeView shows the nodes from the XFROOT node down, and a detail
 * panel adds a child under the selected node or edits the selected node itself. RefreshEditPannel
 * switches the panel among add, edit and hidden modes and resets its fields, and the node type
 * drop-down decides whether the ext path box is editable or filled from the type's URL. Saves go
 * through ResourceTreeDao with the NHibernate sessions, and the page then redirects to itself so
 * the tree is rebuilt; a duplicate-key SQL error becomes a validation message.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BRATALOR.Utility.Tree;
using BRATALOR.Utility.Web;
using BRATALOR.SystemWebComponent;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.DataAccess;
using System.Data.SqlClient;
using NHibernate;
using BRATALOR.SystemBase.Model;
using BRATALOR.SystemBase;
using BRATALOR.SystemWebComponent.Util;

namespace BRATALOR.SystemWebApp.AppSystem
{
    /// <summary>
    /// ChannelMgmtPage
    /// </summary>
    public class System_MaintainCategoryPage : WebPageBase
    {
        #region Controls Declaration
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.ValidationSummary validationSummary;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.TreeView tvChannel;
        protected System.Web.UI.UpdatePanel UpdatePanel2;       
        protected System.Web.UI.WebControls.Label lbChannelName;
        protected System.Web.UI.WebControls.Label lbChannelCode;
        protected System.Web.UI.WebControls.Button btnEdit;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.CustomValidator cvPage;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel pnEditDetail; 
        protected System.Web.UI.WebControls.Label lbID;
        protected System.Web.UI.WebControls.TextBox tbName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvName;
        protected System.Web.UI.WebControls.TextBox tbCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvCode;
        protected System.Web.UI.WebControls.TextBox tbDescription;
        protected System.Web.UI.WebControls.TextBox tbExtPath;
        protected System.Web.UI.WebControls.TextBox tbOrderNumber;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvOrderNumber;
        protected System.Web.UI.WebControls.RegularExpressionValidator rgvOrderNumber;
        protected System.Web.UI.WebControls.DropDownList drType;
        protected System.Web.UI.WebControls.DropDownList drStatus;       
        protected System.Web.UI.WebControls.Label lbParent;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnCancel;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public System_MaintainCategoryPage()
        {
            // XFHOME is the module code also used by LoginPage and TestPage.
            this.moduleCode = "XFHOME";
        }

        #region Web Event
        /// <summary>
        /// Page_Load event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The type list and the tree are built only on the first request; postbacks keep them
            // through view state.
            if (!IsPostBack)
            {
                #region load node type dropdown list
                foreach (ResourceNodeTypeMdl mdl in XFMainApplication.Instance.ResourceNodeTypeList.Values)
                {
                    // Codes are trimmed as items are added, so drType values match the trimmed
                    // codes that btnEdit_Click and drType_SelectedIndexChanged compare against.
                    this.drType.Items.Add(new ListItem(mdl.NodeTypeName, mdl.NodeTypeCode.Trim()));                
                }
                #endregion

                ResourceTreeDao catagoryTreeDao = new ResourceTreeDao(XFMainApplication.Instance.HibSessions);              
                // The tree starts at the node whose Code is XFROOT.
                TreeSet tree = catagoryTreeDao.GetResourceTreeSet(" where Code='XFROOT'");
                WebsysUtility.FillTreeView(tvChannel, tree, "", "");
            }
        }

        /// <summary>
        /// treeview selected node change event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void tvChannel_SelectedNodeChanged(object sender, System.EventArgs e)
        {
           
            // The node's Value is the resource code that btnEdit_Click and btnAdd_Click use to
            // find the record.
            this.lbChannelName.Text = tvChannel.SelectedNode.Text;
            this.lbChannelCode.Text = tvChannel.SelectedNode.Value;
              
            // Choosing another node always hides the detail panel, so an unfinished edit for the
            // old node is not carried over.
            RefreshChannelInfoForm();        
            RefreshEditPannel(3); 
        }
        #endregion

        #region Event
        /// <summary>
        /// Edit button click event handling
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>      
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            // The panel is reset first and filled afterwards; in the other order the reset would
            // blank the loaded values.
            RefreshEditPannel(2);
            String channelCode = this.tvChannel.SelectedNode.Value;         
            ResourceTreeDao treeDao = new ResourceTreeDao(XFMainApplication.Instance.HibSessions);
            // Single quotes in the code are doubled before it goes into the where text, so a code
            // like A'B is searched as 'A''B'.
            IList categoryList = treeDao.GetResourceTreeNodes("where code='" + channelCode.Replace("'", "''") + "'");
            // The first record with the matching code is the one edited.
            SYS_ResourceTree currentCategory = (SYS_ResourceTree)categoryList[0];
            // lbID keeps the record's id across the postback, and btnUpdate_Click looks the record
            // up by it.
            this.lbID.Text = currentCategory.ResourceTreeID.ToString();
            this.tbCode.Text = currentCategory.Code;           
            this.tbName.Text = currentCategory.Name;
            this.tbDescription.Text = currentCategory.Description;
            this.tbOrderNumber.Text = currentCategory.OrderNumber.ToString();
            this.tbExtPath.Text = currentCategory.ExtPath;
            this.drType.SelectedValue= currentCategory.TypeCode.Trim();
            // Called after drType is set, so the ext path box's read-only state and colour match
            // the loaded type.
            RefreashExtPathTextBox();
        }

        /// <summary>
        /// button add new click event
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {            
           
            // The validators' failures keep the form as it is and store nothing.
            if (!Page.IsValid) return;
            try
            {           
                // The new node becomes a child of whichever tree node is selected.
                String channelCode = this.tvChannel.SelectedNode.Value;             
                ResourceTreeDao treeDao = new ResourceTreeDao(XFMainApplication.Instance.HibSessions);         
                IList list = treeDao.GetResourceTreeNodes("where code='" + channelCode.Replace("'", "''") + "'");
                // The parent is loaded by code with the same quote doubling as in btnEdit_Click.
                SYS_ResourceTree currentPresentationNode = (SYS_ResourceTree)list[0];
                SYS_ResourceTree presentationNode = new SYS_ResourceTree();                
                presentationNode.Description = tbDescription.Text;
                // Code, name and the other texts are stored exactly as typed, with no trimming.
                presentationNode.Code = tbCode.Text;            
                presentationNode.Name = tbName.Text;
                presentationNode.TypeCode = drType.SelectedValue;
                presentationNode.StatusCode = drStatus.SelectedValue;
                // The page validators have rejected a non-numeric order number before this point.
                presentationNode.OrderNumber = int.Parse(tbOrderNumber.Text);
                presentationNode.ExtPath = tbExtPath.Text;

                // The new node is added to the parent's ChildNodes and also gets the parent's id
                // in ParentID before it is saved.
                currentPresentationNode.ChildNodes.Add(presentationNode);
                presentationNode.ParentID = currentPresentationNode.ResourceTreeID;
                treeDao.SaveResourceTreeNode(presentationNode);
                // Redirecting reloads the page with a GET, so Page_Load rebuilds the tree with the
                // new node.
                GoSuccess();

            }
            catch (ADOException ex)
            {
                // Only a SqlException for a duplicate key (number 2627 or 2601) is shown as a
                // duplicate code message; anything else is rethrown. A null InnerException throws
                // NullReferenceException here.
                if (ex.InnerException.GetType() == typeof(SqlException))
                {
                    if (((SqlException)ex.InnerException).Number == 2627 || ((SqlException)ex.InnerException).Number == 2601)
                    {
                        this.cvPage.ErrorMessage = "Resource Code Duplicated";
                        this.cvPage.IsValid = false;
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// button update click event
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (!Page.IsValid) return;
            try
            {                
                ResourceTreeDao treeDao = new ResourceTreeDao(XFMainApplication.Instance.HibSessions);         
                // The record is found by the id that btnEdit_Click put in lbID, with any quotes in
                // it doubled.
                IList list = treeDao.GetResourceTreeNodes("where ResourceTreeID='"+lbID.Text.Replace("'", "''")+"'");
                
            
                // The loaded record is changed in place and saved back, so its id and parent stay
                // as they were.
                SYS_ResourceTree catagory = (SYS_ResourceTree)list[0];
                catagory.Description = this.tbDescription.Text;
                catagory.Code = tbCode.Text;
                catagory.Name = tbName.Text;
                catagory.ExtPath = tbExtPath.Text;
                catagory.TypeCode = drType.SelectedValue;
                catagory.StatusCode=drStatus.SelectedValue;
                // As in btnAdd_Click, this parse relies on the page validators having run first.
                catagory.OrderNumber = int.Parse(tbOrderNumber.Text);

                treeDao.SaveResourceTreeNode(catagory);
                // The redirect rebuilds the tree, so a changed name or code shows at once.
                GoSuccess();

            }
            catch (ADOException ex)
            {
                // Same duplicate-key handling as btnAdd_Click: SQL Server numbers 2627 and 2601
                // give a message, and anything else is rethrown.
                if (ex.InnerException.GetType() == typeof(SqlException))
                {
                    if (((SqlException)ex.InnerException).Number == 2627 || ((SqlException)ex.InnerException).Number == 2601)
                    {
                        this.cvPage.ErrorMessage = "Code duplicated";
                        this.cvPage.IsValid = false;
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// button add new category click event
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            // Add mode; lbParent shows the text of the selected node that will become the new
            // node's parent.
            RefreshEditPannel(1); 
            this.lbParent.Text = tvChannel.SelectedNode.Text;
          
        }

        /// <summary>
        /// Refresh edit panel widget status
        /// </summary>
        /// <param name="mMode">1-Add, 2-Edit, 3-Default</param>
        private void RefreshEditPannel(int mMode)
        {
            // Every mode clears these four boxes and resets both drop-downs to their first item;
            // tbOrderNumber and lbParent are not cleared.
            tbCode.Text = "";
            tbName.Text = "";
            tbDescription.Text = "";
            tbExtPath.Text = "";
            drStatus.SelectedIndex = 0;
            drType.SelectedIndex = 0;
            // 1 = add, 2 = edit, 3 = hide panel; any other number only gets the reset above and
            // the ext path refresh.
            switch (mMode)
            {
                case 1:
                    pnEditDetail.Visible = true;
                    // lbID is set to a marker text here; only btnEdit_Click puts a real id in it,
                    // and btnAdd_Click never reads it.
                    lbID.Text = "New Record"; 
                    btnAdd.Visible = true;
                    btnUpdate.Visible = false;
                    break;                    
                case 2:
                    pnEditDetail.Visible = true;
                    btnAdd.Visible = false;
                    btnUpdate.Visible = true;
                    break;                    
                case 3:
                    // Mode 3 leaves btnAdd and btnUpdate as they were, since the hidden panel
                    // hides them anyway.
                    pnEditDetail.Visible = false;
                    break;                  
            }
            // drType was just reset to its first item, so the ext path box is set again to match
            // that type.
            RefreashExtPathTextBox();
        }

        /// <summary>
        /// button cancel click event
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Object</param>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {           
            RefreshEditPannel(3);         
        }

        /// <summary>
        /// Go success
        /// </summary>
        private void GoSuccess()
        {            
            // A plain GET redirect drops the postback state, so the tree and panel start over.
            Response.Redirect("MaintainCategoryPage.aspx");
        }

        #endregion

        #region Inner Method
        private void RefreshChannelInfoForm()
        {
            // A node with code CMSROOT can only get children; every other node can be edited as
            // well.
            if (this.lbChannelCode.Text == "CMSROOT")
            {
                this.btnEdit.Visible = false;
                this.btnAddNew.Visible = true;
            }
            else
            {
                this.btnEdit.Visible = true;
                this.btnAddNew.Visible = true;
            }
        }

        /// <summary>
        /// drType SelectedIndexChanged
        /// </summary>
        /// <param name="sender">Event sendor</param>
        /// <param name="e">Event parameter</param>
        protected void drType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ResourceNodeTypeMdl resourceNodeTypeMdl;
            // Only types in ResourceNodeTypeList change the box; an unknown value leaves it as it
            // is.
            if (XFMainApplication.Instance.ResourceNodeTypeList.ContainsKey(drType.SelectedValue.Trim()))
            {
                resourceNodeTypeMdl = XFMainApplication.Instance.ResourceNodeTypeList[drType.SelectedValue];
                // EXT lets the user type a path, so the box gets prompt text; any other type takes
                // its fixed URL from NodeTypeUrl.
                if (drType.SelectedValue == "EXT")
                {
                    this.tbExtPath.Text = "Input the path.";
                }
                else
                {
                    this.tbExtPath.ReadOnly = true;
                    this.tbExtPath.Text = resourceNodeTypeMdl.NodeTypeUrl;
                }
                // This call sets the box's final ReadOnly state and colour, which for EXT means
                // editable and white.
                RefreashExtPathTextBox();
            }
        }
        /// <summary>
        /// RefreashExtPathTextBox
        /// </summary>
        protected void RefreashExtPathTextBox()
        {
            // The EXT type is the only one with an editable ext path box (white); every other type
            // is read-only and light yellow.
            if (drType.SelectedValue == "EXT")
            {
                this.tbExtPath.ReadOnly = false;
                this.tbExtPath.BackColor = Color.White;
            }
            else
            {
                this.tbExtPath.ReadOnly = true;
                this.tbExtPath.BackColor = Color.LightYellow;
            }
        }



        #endregion
    }
}
