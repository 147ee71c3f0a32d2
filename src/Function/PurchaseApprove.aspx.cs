/*
 * Lets an admin or superadmin pick a purchase order, view its detail lines and header fields, then
 * approve or decline it. Page_Load fills the order list only for those two session users. Choosing
 * an order runs PopulatedGvList, which fills the grid, the footer totals and the header boxes from
 * one detail table. btnApprove_Click sends a Purchase with status "A" and approver data to the
 * repository, btnDecline_Click deletes by the chosen order's ID, and btnDelete_Click deletes by a
 * grid row's id. Each successful change redirects back, reloading the list with no order selected.
 */
using IXRARIO.REPOSITORY.Repository;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using System.Data;


namespace IXRARIO.WEB.Form.Function
{
    public partial class PurchaseApprove : System.Web.UI.Page
    {
        #region------Repository Object Initialization-------        

        IPurchaseRepository objRepository;
        private Result oResult = new Result();
        private string script = string.Empty;
        private String SystemUId = string.Empty;

        #endregion

        #region-----PageLoad-----

        protected void Page_Load(object sender, EventArgs e)
        {
            #region--User Validation--
            // A missing session user is sent to login; the one-argument Redirect ends the response
            // before any handler runs.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            #endregion

            if (!this.Page.IsPostBack)
            {
                // Any other user gets an order list with no items bound.
                if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
                {
                    PopulatedPurchaseChalanList();
                }
            }
        }

        private void PopulatedPurchaseChalanList()
        {
            objRepository = new PurchaseRepository();

            ddlPurchaseChalanList.DataSource = objRepository.GetDataTable();
            ddlPurchaseChalanList.DataTextField = "PurchaseOrder";
            ddlPurchaseChalanList.DataValueField = "ID";
            ddlPurchaseChalanList.DataBind();
            // The placeholder at index 0, value -1, marks that no order is chosen.
            ddlPurchaseChalanList.Items.Insert(0, new ListItem("Please Select Purchase Order No", "-1"));
            ddlPurchaseChalanList.SelectedIndex = 0;
        }

        #endregion

        protected void ddlPurchaseChalanList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the placeholder redirects, which resets every header box and the grid at
            // once instead of clearing them one by one.
            if (ddlPurchaseChalanList.SelectedIndex > 0)
            {
                PopulatedGvList();
            }
            else
            {
                Response.Redirect(Request.RawUrl);
            }
        }

        private void PopulatedGvList()
        {
            objRepository = new PurchaseRepository();
            // The same table feeds the grid and the header boxes below, which are read from its
            // first row, so the query must return at least one row for the chosen order.
            DataTable list = objRepository.GetPurchaseDetail(ddlPurchaseChalanList.SelectedValue);
            gvList.DataSource = list;

            int totalPurchaseQty = 0;
            double totalPrice = 0;

            // Totals span all detail rows, not only the current grid page. Example: PurchaseQty 10
            // and 4 with TotalPrice 500 and 120.25 give footers 14 and 620.25.
            foreach (DataRow dr in list.Rows)
            {
                totalPurchaseQty += Convert.ToInt32(dr["PurchaseQty"]);

                totalPrice += Convert.ToDouble(dr["TotalPrice"]);                    
            }
            // Indexes 6, 8 and 9 follow the column order in the grid markup; they are set before
            // DataBind so the footer row uses them.
            gvList.Columns[6].FooterText = "Grand Total";
            gvList.Columns[8].FooterText = totalPurchaseQty.ToString();
            gvList.Columns[9].FooterText = totalPrice.ToString("N2");

            gvList.DataBind();

            txtPurchaseChalan.Text = list.Rows[0]["ChalanNo"].ToString();
            txtPurchaseDate.Text = list.Rows[0]["PurchaseDate"].ToString();
            txtSupplierName.Text = list.Rows[0]["SupplierName"].ToString();
            // The narration is prefilled here and can be edited, and btnApprove_Click saves
            // whatever text the box then holds.
            txtNarration.Text = list.Rows[0]["Narration"].ToString();
            txtChalanTotal.Text = list.Rows[0]["PurchaseTotal"].ToString();

            // Counts every row of the order, not the rows on the shown page.
            lblCount.Text = "Total " + list.Rows.Count.ToString() + " Row Found";
        }

        #region --GridView Pageing--
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page is set before rebinding because the grid keeps no cached data source.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }

        #endregion

        #region---Button Events---

        private bool IsValidForAction()
        {
            // Index 0 is the placeholder; this is the only check made before an approve or a
            // decline.
            if (ddlPurchaseChalanList.SelectedIndex == 0)
            {
                script = "Please Select Customer!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            return true;
        }
        

        protected void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    Purchase provider = new Purchase();
                    

                    // Only the ID, status, narration and approver fields are set; the other
                    // Purchase fields keep their defaults.
                    provider.ID = int.Parse(ddlPurchaseChalanList.SelectedValue);  

                    #region Common Property

                    provider.Status = "A";

                    provider.Narration = txtNarration.Text.Trim();
                    provider.ApproveBy = SystemUId;
                    provider.ApproveDate = DateTime.Now;
                    #endregion

                    objRepository = new PurchaseRepository();

                    oResult = objRepository.Approve(provider);


                    // Success redirects to reset the form and reload the list; failure alerts with
                    // the JavaScript-encoded SqlError.
                    if (oResult.ResultState == true)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                    }
                }
            }
            catch (Exception ex)
            {

                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        protected void btnDecline_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsValidForAction()) return;

                #region OBJECT INITIALIZE
                objRepository = new PurchaseRepository();
                // Declining calls Delete with the order ID taken from the dropdown.
                oResult = objRepository.Delete(int.Parse(ddlPurchaseChalanList.SelectedValue));
                #endregion

                if (oResult.ResultState == true)
                {
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }
            catch (Exception ex)
            {

                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // The redirect reloads the page as a GET, running Page_Load again with nothing
            // selected.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ibtn = (ImageButton)sender;
            GridViewRow gvRow = (GridViewRow)ibtn.NamingContainer;

            // lblID in the clicked row supplies the id, which goes to the same Delete call used
            // for declining.
            Label lblId = (Label)gvRow.FindControl("lblID");

            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objRepository = new PurchaseRepository();
                oResult = objRepository.Delete(int.Parse(lblId.Text));
                if (oResult.ResultState == true)
                {
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }
        }

        #endregion
    }
}
