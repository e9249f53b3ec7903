/*
 * Drives the category maintenance page through a signed-in admin session and checks both the page
 * text and the SYS_ResourceTree rows it leaves behind. AddUnderChannels is the shared setup: it
 * selects the first child of XFROOT, opens the add form and submits a CONTAINER node, so the tests
 * that call it find their node as a child of that node. Each test uses its own node Code, so its
 * queries see only its own rows.
 */
using System;
using Xunit;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// MaintainCategoryPage: the resource tree from XFROOT down, adding and editing nodes.
    /// The tree's postbacks name a node by its place: sel|0 is XFROOT, sel|0_0 its first child.
    /// </summary>
    public class CategoryTests
    {
        /// <summary>
        /// Returns the browser after the Add post, so callers can keep working in the same session.
        /// orderNumber is passed as text so that a non-digit value such as x1 reaches the page's
        /// validation.
        /// </summary>
        private static Browser AddUnderChannels(String code, String orderNumber)
        {
            return new Browser().SignIn("admin", "admin").Get("MaintainCategoryPage.aspx").PostBack("'sel|0_0')").Post("btnAddNew", "Add New")
                .Post("tbName", "Node " + code, "tbCode", code, "tbOrderNumber", orderNumber, "drType", "CONTAINER", "btnAdd", "Add");
        }

        [Fact]
        public void PageShowsTheTreeFromXFROOT()
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get("MaintainCategoryPage.aspx");
            // The optional group lets other nodes, such as those added by other tests, sit between
            // Channels and News.
            Assert.Matches("Root Channels (.* )?News Sports", browser.Text);
        }

        [Fact]
        public void AddNewStoresTheNodeUnderTheSelectedOne()
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get("MaintainCategoryPage.aspx").PostBack("'sel|0_0')");
            Assert.Contains("Name: Channels Code: CMSROOT", browser.Text);
            Assert.Contains("Parent: Channels", browser.Post("btnAddNew", "Add New").Text);
            AddUnderChannels("CATADD", "9");
            // The self-join pairs the CATADD row c with its parent p, so the expected CMSROOT
            // proves the node went under the selected Channels node. The || operators concatenate
            // the values as text, so OrderNumber 9 comes back as "9".
            Assert.Equal("CMSROOT|Node CATADD|9", Db.Scalar("select p.Code || '|' || c.Name || '|' || c.OrderNumber from SYS_ResourceTree c join SYS_ResourceTree p on p.ResourceTreeID = c.ParentID where c.Code = 'CATADD'"));
            // A fresh Get renders the tree again, and the new node must now appear after News and
            // Sports.
            Assert.Contains("News Sports Node CATADD", browser.Get("MaintainCategoryPage.aspx").Text);
        }

        [Fact]
        public void EditFillsTheFormAndUpdateStoresTheName()
        {
            // With order number 0, the test expects the new node in the first child place under
            // Channels, which is sel|0_0_0.
            Browser browser = AddUnderChannels("CATEDIT", "0").PostBack("'sel|0_0_0')").Post("btnEdit", "Edit");
            Assert.Equal("Node CATEDIT", browser.Field("tbName"));
            Assert.Equal("CONTAINER", browser.Field("drType"));
            browser.Post("tbName", "Edited node", "btnUpdate", "Update");
            Assert.Equal("Edited node", Db.Scalar("select Name from SYS_ResourceTree where Code = 'CATEDIT'"));
        }

        [Fact]
        public void TypeDecidesWhetherThePathIsTyped()
        {
            Browser browser = new Browser().SignIn("admin", "admin").Get("MaintainCategoryPage.aspx").PostBack("'sel|0')").Post("btnAddNew", "Add New");
            browser.Post("drType", "EXT", "__EVENTTARGET", "drType");
            // Choosing EXT posts back with __EVENTTARGET set to the drop-down, and the path box
            // becomes editable with a prompt value. The [^>]* part allows other attributes before
            // the White value.
            Assert.Matches("<input type=\"text\" value=\"Input the path.\" name=\"tbExtPath\"[^>]*White", browser.Html);
            browser.Post("drType", "CONTAINER", "__EVENTTARGET", "drType");
            // Switching back to CONTAINER fills in a fixed page path and makes the box read-only.
            Assert.Matches("<input type=\"text\" value=\"ContainerNodePage.aspx\" readonly=\"ReadOnly\" name=\"tbExtPath\"", browser.Html);
        }

        [Fact]
        public void AddWithAnEmptyNameOrAWrongOrderShowsTheMessagesAndStoresNothing()
        {
            // The first Add fails the digit rule on x1. The second post clears the name and sends
            // a valid order number, so only the name rule can fire.
            Browser browser = AddUnderChannels("CATBAD", "x1");
            Assert.Contains("The order number takes digits only.", browser.Text);
            browser.Post("tbName", "", "tbOrderNumber", "1", "btnAdd", "Add");
            Assert.Contains("Enter the name.", browser.Text);
            // count(*) is a PostgreSQL bigint, which comes back as a long, so the expected value
            // is 0L.
            Assert.Equal(0L, Db.Scalar("select count(*) from SYS_ResourceTree where Code = 'CATBAD'"));
        }
    }
}
