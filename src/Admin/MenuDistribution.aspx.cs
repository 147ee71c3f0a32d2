/*
 * Admin page that assigns menu permissions to a user. It loads a branch list, a user list filtered
 * by branch, and a two-level tree of menu checkboxes bound for the logged-in session user.
 * Choosing a user clears every checkbox, then ticks those whose hidden-field id appears in that
 * user's stored comma-separated menu list. Saving walks the same tree to build a new list and
 * passes it, with the user id and the session SystemUId, to the menu repository. Choosing a
 * placeholder or saving successfully redirects to the raw URL, which starts over with a fresh GET.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Admin
{
    public partial class MenuDistribution : System.Web.UI.Page
    {
        /// <summary>
        /// Repository and model fields are created again inside each handler that uses them; a page
        /// instance lives for one request, so none of them carries over between postbacks.
        /// </summary>
        private IUserRepository objUserRepository;
        private IBranchRepository objBranchRepository;
        private IMenuUrlRepository objMenuRepository;
        private UserInfo objModel;
        private MenuPermission provider;
        Result oResult = new Result();
        /// <summary>
        /// Read from session on every load and written as UpdatedBy when saving.
        /// </summary>
        string SystemUId = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                // A one-argument Response.Redirect ends the response, so the rest of the lifecycle
                // does not run without a session.
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }

            // The lists are bound only on the first GET, and postbacks rely on view state to keep
            // selections and checkbox states. The branch list must be bound before the user list,
            // because PopulatedUserlist reads ddlBranchList.SelectedValue, which on first load is
            // the "-1" placeholder.
            if (!IsPostBack)
            {
                this.PopulatedRepeterList();

                this.PopulatedBranchList();

                this.PopulatedUserlist();
            }
        }      

        private void PopulatedBranchList()
        {
            this.objBranchRepository = new BranchRepository();
            DataTable dt = objBranchRepository.GetDataTable("");
            ddlBranchList.DataSource = dt;
            ddlBranchList.DataTextField = "BranchName";
            ddlBranchList.DataValueField = "ID";
            ddlBranchList.DataBind();
            // The placeholder sits at index 0 with value "-1", and both change handlers treat
            // index 0 as nothing chosen.
            ddlBranchList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select Branch", "-1"));
        }

        private void PopulatedUserlist()
        {
            this.objUserRepository = new UserRepository();
            // Filters by the branch currently selected, which on the first load is the "-1"
            // placeholder.
            DataTable dt = objUserRepository.GetByBranchId(ddlBranchList.SelectedValue);
            ddlUserlist.DataSource = dt;
            ddlUserlist.DataTextField = "UserId";
            ddlUserlist.DataValueField = "ID";
            ddlUserlist.DataBind();
            ddlUserlist.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select User", "-1"));
            // Resets to the placeholder, so a branch change leaves no user from the previous
            // branch selected.
            ddlUserlist.SelectedIndex = 0;
        }
        private void PopulatedRepeterList()
        {
            this.objMenuRepository = new MenuUrlRepository();
            // An empty parent id fetches the top level of the tree. Rows are filtered by the
            // session UserId, not SystemUId, and ToString throws if that session key is missing.
            rptMenu.DataSource = objMenuRepository.GetByParentID("", Session["UserId"].ToString());
            rptMenu.DataBind();
        }
        /// <summary>
        /// Returns the children of parentId, filtered by the same session user as the top-level
        /// bind.
        /// </summary>
        protected DataTable GetDataForMenu(string parentId)
        {
            this.objMenuRepository = new MenuUrlRepository();
            return objMenuRepository.GetByParentID(parentId, Session["UserId"].ToString());
        }

        protected void ddlUserlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder; choosing it reloads the page instead of leaving the
            // previous user's ticks on screen.
            if (ddlUserlist.SelectedIndex > 0)
            {
                // Clearing must come first: CheckUserMenu only ever sets boxes to true, so without
                // this the previous user's ticks would remain.
                ClearAllMenuCheckbox();
                this.objUserRepository = new UserRepository();
                this.objMenuRepository = new MenuUrlRepository();
                objModel = objUserRepository.GetByID(int.Parse(ddlUserlist.SelectedValue));
                txtFullName.Text = objModel.Name;
                var menuList = objMenuRepository.GetStringValue(int.Parse(ddlUserlist.SelectedValue));
                // A null or empty list leaves every box unticked.
                if (!string.IsNullOrEmpty(menuList))
                {
                    this.CheckUserMenu(menuList);
                }
            }
            else
            {
                Response.Redirect(Request.RawUrl);
            }
        }
        /// <summary>
        /// Matching is exact string equality after splitting on commas, and spaces are not trimmed.
        /// "3, 7" splits into "3" and " 7", so a box whose hidden value is "7" stays unticked. Only
        /// the two nested repeater levels carry checkboxes; the top-level DataList items just
        /// contain them, and every item is expected to hold the nested repeaters.
        /// </summary>
        private void CheckUserMenu(string menuList)
        {
            string[] arrayMenuList = menuList.Split(',');
            foreach (DataListItem item in this.rptMenu.Items)
            {
                var rpt = (Repeater)item.FindControl("rptSubMenu");

                foreach (RepeaterItem itemChild in rpt.Items)
                {
                    var ckhChild = (CheckBox)itemChild.FindControl("ckhSubMenu");

                    if (ckhChild != null)
                    {
                        var hdn = (HiddenField)itemChild.FindControl("hdn");
                        if (hdn != null)
                        {
                            if (arrayMenuList.Contains(hdn.Value))
                            {
                                ckhChild.Checked = true;
                            }
                        }
                    }
                    var rptSubMenu1 = (Repeater)itemChild.FindControl("rptSubMenu1");
                    foreach (RepeaterItem itemChild1 in rptSubMenu1.Items)
                    {
                        var ckhChild1 = (CheckBox)itemChild1.FindControl("ckhSubMenu1");

                        if (ckhChild1 != null)
                        {
                            var hdn1 = (HiddenField)itemChild1.FindControl("hdn1");
                            if (hdn1 != null)
                            {
                                if (arrayMenuList.Contains(hdn1.Value))
                                {
                                    ckhChild1.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts from "-1," and appends each checked item's hidden value plus a comma, then drops
        /// the last comma. With boxes 5 and 9 checked the result is "-1,5,9"; with none checked it
        /// is "-1", so the string is never empty.
        /// </summary>
        private string GetSelectedMenu()
        {
            string selectedMenu = "-1,";
            foreach (DataListItem item in this.rptMenu.Items)
            {
                var rpt = (Repeater)item.FindControl("rptSubMenu");

                foreach (RepeaterItem itemChild in rpt.Items)
                {
                    var ckhChild = (CheckBox)itemChild.FindControl("ckhSubMenu");

                    if (ckhChild != null)
                    {
                        if (ckhChild.Checked)
                        {
                            var hdn = (HiddenField)itemChild.FindControl("hdn");
                            if (hdn != null)
                            {
                                selectedMenu = selectedMenu + hdn.Value + ",";
                            }
                        }
                    }
                    var rptSubMenu1 = (Repeater)itemChild.FindControl("rptSubMenu1");
                    foreach (RepeaterItem itemChild1 in rptSubMenu1.Items)
                    {
                        var ckhChild1 = (CheckBox)itemChild1.FindControl("ckhSubMenu1");
                        if (ckhChild1 != null)
                        {
                            if (ckhChild1.Checked)
                            {
                                var hdn1 = (HiddenField)itemChild1.FindControl("hdn1");
                                if (hdn1 != null)
                                {
                                    selectedMenu = selectedMenu + hdn1.Value + ",";
                                }
                            }
                        }
                    }
                }
            }
            return selectedMenu.Substring(0, selectedMenu.Length - 1);
        }

        /// <summary>
        /// Uses the same traversal as ClearAllMenuCheckbox; the ticks exist only on screen until
        /// Save is clicked.
        /// </summary>
        private void SelectAllMenuCheckbox()
        {
            foreach (DataListItem item in this.rptMenu.Items)
            {
                var rpt = (Repeater)item.FindControl("rptSubMenu");

                foreach (RepeaterItem itemChild in rpt.Items)
                {
                    var ckhChild = (CheckBox)itemChild.FindControl("ckhSubMenu");
                    if (ckhChild != null)
                    {
                        ckhChild.Checked = true;
                    }

                    var rptSubMenu1 = (Repeater)itemChild.FindControl("rptSubMenu1");
                    foreach (RepeaterItem itemChild1 in rptSubMenu1.Items)
                    {
                        var ckhChild1 = (CheckBox)itemChild1.FindControl("ckhSubMenu1");
                        if (ckhChild1 != null)
                        {
                            ckhChild1.Checked = true;
                        }
                    }
                }
            }
        }

        private void ClearAllMenuCheckbox()
        {
            foreach (DataListItem item in this.rptMenu.Items)
            {
                var rpt = (Repeater)item.FindControl("rptSubMenu");

                foreach (RepeaterItem itemChild in rpt.Items)
                {
                    var ckhChild = (CheckBox)itemChild.FindControl("ckhSubMenu");
                    if (ckhChild != null)
                    {
                        ckhChild.Checked = false;
                    }

                    var rptSubMenu1 = (Repeater)itemChild.FindControl("rptSubMenu1");
                    foreach (RepeaterItem itemChild1 in rptSubMenu1.Items)
                    {
                        var ckhChild1 = (CheckBox)itemChild1.FindControl("ckhSubMenu1");
                        if (ckhChild1 != null)
                        {
                            ckhChild1.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a MenuPermission from the ticked menus, the chosen user and SystemUId, then calls
        /// InsertOrUpdate. The user id is parsed as decimal from the drop-down value, and a parse
        /// failure is reported through the catch block.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.objMenuRepository = new MenuUrlRepository();
                provider = new MenuPermission();
                provider.MenuIdList = GetSelectedMenu();
                provider.UId = decimal.Parse(ddlUserlist.SelectedValue.Trim());
                provider.UpdatedBy = SystemUId;
                oResult = objMenuRepository.InsertOrUpdate(provider);
                if (oResult.ResultState)
                {
                    // On success the page reloads fresh, so the branch and user lists return to
                    // their placeholders.
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    // JavaScriptStringEncode escapes quotes and line breaks, so the message can
                    // sit inside the single-quoted alert literal.
                    var script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "showalert!", script, true);
                }
            }
            catch (Exception ex)
            {
                var script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // A redirect to the same URL is a GET, so every list is bound again and all choices
            // are dropped.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnSelectALL_Click(object sender, EventArgs e)
        {
            this.SelectAllMenuCheckbox();
        }

        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            this.ClearAllMenuCheckbox();
        }

        protected void ddlBranchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Follows the same placeholder rule as the user list: index 0 reloads the page, and
            // any real branch rebinds the user list for it.
            if (ddlBranchList.SelectedIndex > 0)
            {
                this.PopulatedUserlist();
            }
            else
            {
                Response.Redirect(Request.RawUrl);
            }
        }
    }
}
