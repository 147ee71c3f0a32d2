/*
 * Records customer enquiries with a follow-up alert date, and lists them by search text and date
 * range with each row's conversation history in a nested grid. On the first request Page_Load
 * fills the enquiry date with today, loads the executive dropdown and binds the list. A customer
 * is found by mobile number, or on save is created first, so the enquiry can reference its ID
 * through hfCustomerId. Selecting a row loads it into the form and locks the fields that update
 * does not send; hfId then carries the enquiry ID to the update click. Every successful write
 * redirects to the same URL, which reloads the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.DAL;
using System.Data.SqlClient;

namespace IXRARIO.WEB.Form.Enquiry
{
    public partial class EnquiryAlert : System.Web.UI.Page
    {
        /// <summary>
        /// A new repository is created in each method before use, including once per grid row in
        /// gvList_RowDataBound.
        /// </summary>
        private IEnquiryRepository objRepository;
        private EnquiryRegister provider;
        /// <summary>
        /// Holds the outcome of the last insert or update. ResultState chooses between a reload and
        /// an alert showing SqlError.
        /// </summary>
        private DAL.Gateway.Result oResult = new DAL.Gateway.Result();
        private string script = string.Empty;
        /// <summary>
        /// The signed-in user ID is read from session on every request and stamped into the created
        /// and modified fields.
        /// </summary>
        private string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no user in session the request goes to login. The one-argument
            // Response.Redirect ends the request, so nothing below runs.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            if(!IsPostBack)
            {
                // The enquiry date starts as today in yyyy-MM-dd form, so a new entry passes the
                // enquiry-date check unless the box is cleared.
                txtEnruiryDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                // The executives are loaded before the grid binds, and only on the first GET. On
                // postbacks the dropdown keeps its items and its selection.
                PopulatedExecutiveList();
                PopulatedGvList();
            }
        }
        /// <summary>
        /// Fills the executive dropdown from the Name and ID columns and puts a placeholder with
        /// value -1 in front.
        /// </summary>
        private void PopulatedExecutiveList()
        {
            objRepository = new EnquiryRepository();
            DataTable dt = objRepository.GetExecutives();
            ddlExcutive.DataSource = dt;
            ddlExcutive.DataTextField = "Name";
            ddlExcutive.DataValueField = "ID";
            ddlExcutive.DataBind();
            // The placeholder must stay at index 0. IsValidForAction refuses index 0, which keeps
            // -1 from reaching save as an executive ID.
            ddlExcutive.Items.Insert(0, new ListItem("Select Source", "-1"));
            ddlExcutive.SelectedIndex = 0;
        }
        /// <summary>
        /// Binds the enquiry grid filtered by the search text and a date range. The range applies
        /// only when both dates are filled; if either is blank, the range is today to today. Dates
        /// are passed as ddMMMyyyy, so 2024-03-05 becomes 05Mar2024, with the month name taken from
        /// the current culture. Date text that does not parse is refused with an alert.
        /// </summary>
        private void PopulatedGvList()
        {
            string startDate = string.Empty;
            string endDate = string.Empty;
            if ((!string.IsNullOrEmpty(txtStartDate.Text)) && (!string.IsNullOrEmpty(txtEndDate.Text)))
            {
                DateTime sDate, eDate;
                // Both dates must parse. If the start date fails, the end date is not tried, and
                // the method returns without querying.
                if (!DateTime.TryParse(txtStartDate.Text.Trim(), out sDate) || !DateTime.TryParse(txtEndDate.Text.Trim(), out eDate))
                {
                    script = "Please Enter Valid Date!";
                    ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                startDate = sDate.ToString("ddMMMyyyy");
                endDate = eDate.ToString("ddMMMyyyy");
            }
            else
            {
                startDate = DateTime.Now.ToString("ddMMMyyyy");
                endDate = DateTime.Now.ToString("ddMMMyyyy");
            }
            
                    
            objRepository = new EnquiryRepository();
            DataTable dt = objRepository.GetDataTable(txtSearch.Text, startDate, endDate);
            gvList.DataSource = dt;
            gvList.DataBind();
            if (dt != null && dt.Rows.Count > 0)
            {
                var totalCount = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + totalCount + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }
        /// <summary>
        /// Looks up a customer by the mobile box and fills the form from the match. A customer ID
        /// of 0 is taken as no match.
        /// </summary>
        protected void btnFindCustomer_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "please enter mobile no!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            ICustomerRepository customerRepository = new CustomerRepository();
            CustomerInfo customer = customerRepository.GetByMobileNo(txtMobile.Text);
            if (customer.ID != 0)
            {
                // The found ID goes to hfCustomerId, so btnSave_Click links the enquiry to this
                // customer instead of creating a new one.
                hfCustomerId.Value = customer.ID.ToString();
                txtCustomerName.Text = customer.Name.Trim();
                txtMobile.Text = customer.Mobile.Trim();
                txtEmail.Text = customer.Email.Trim();
                txtAddress.Text = customer.Address.Trim();
            }
            else
            {
                // Clearing the hidden ID tells btnSave_Click to create a new customer from the
                // typed details.
                hfCustomerId.Value = string.Empty;
                script = "customer does not registerd!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
            }
        }
        /// <summary>
        /// Paging rebinds with the current search text and dates, so the filter holds across pages.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }
        /// <summary>
        /// Runs its checks in this order and stops at the first failure with its own alert: mobile,
        /// name, executive, enquiry date, alert date. Email, address, product and conversation may
        /// be blank.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "Please Enter Mobile No!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtCustomerName.Text))
            {
                script = "Please Enter Customer Name!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if(ddlExcutive.SelectedIndex==0)
            {
                script = "Please Select Marketing Executive!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if(string.IsNullOrEmpty(txtEnruiryDate.Text))
            {
                script = "Please Select Enquiry Perform Date!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtAlertDate.Text))
            {
                script = "Please Select Alert Date!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves a new enquiry. When no customer was found or selected, a customer is inserted
        /// first, because the enquiry row stores only the customer ID.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new EnquiryRegister();
                    if(string.IsNullOrEmpty(hfCustomerId.Value))
                    {
                        CustomerInfo customer = new CustomerInfo();
                        // The new customer is created active from the name as typed and the
                        // trimmed mobile, email and address.
                        customer.Name = txtCustomerName.Text;
                        customer.Mobile = txtMobile.Text.Trim();
                        customer.Email = txtEmail.Text.Trim();
                        customer.Address = txtAddress.Text.Trim();
                        customer.Status = true;
                        customer.CreateBy = SystemUId;
                        ICustomerRepository customerRepository = new CustomerRepository();
                        customerRepository.Insert(customer);
                        // The new ID is not taken from the insert. Instead the customer is read
                        // back by the same mobile number, so the ID is whatever record
                        // GetByMobileNo returns for it.
                        CustomerInfo result = customerRepository.GetByMobileNo(customer.Mobile);
                        // Keeping the ID in hfCustomerId means a retry after a failed enquiry
                        // insert reuses this customer rather than adding another.
                        hfCustomerId.Value = result.ID.ToString();
                        
                    }
                    provider.CustomerId = int.Parse(hfCustomerId.Value);
                    // The date boxes go through DateTime.Parse. Text that does not parse throws,
                    // and the catch below shows it.
                    provider.EnquiryDate = DateTime.Parse(txtEnruiryDate.Text);
                    provider.AlertDate = DateTime.Parse(txtAlertDate.Text);
                    // IsValidForAction has already refused the placeholder, so this value comes
                    // from a real executive item.
                    provider.ExecutiveId = int.Parse(ddlExcutive.SelectedValue);
                    provider.Product = txtProduct.Text.Trim();
                    provider.Conversation = txtConversation.Text;
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new EnquiryRepository();
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // Redirecting to the same URL clears the form and rebinds the list as on a
                        // first visit.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // Encoding keeps quotes in SqlError from ending the alert string early.
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                        return;
                    }
                }
            }
            catch(Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                return;
            }
        }
        /// <summary>
        /// Reloading as a GET drops the locked fields, hidden Save button and hfId that
        /// btnSelect_Click leaves in view state.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Loads the clicked row into the form for editing its alert date, product, conversation
        /// and status.
        /// </summary>
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            GridViewRow gvRow = (GridViewRow)btn.NamingContainer;
            Label lblId = (Label)gvRow.FindControl("lblID");
            Label lblCustID = (Label)gvRow.FindControl("lblCustID");
            Label lblName = (Label)gvRow.FindControl("lblName");
            Label lblMobileNo = (Label)gvRow.FindControl("lblMobileNo");
            Label lblEmail = (Label)gvRow.FindControl("lblEmail");
            Label lblAddress = (Label)gvRow.FindControl("lblAddress");
            Label lblEnquiryDate = (Label)gvRow.FindControl("lblEnquiryDate");
            Label lblExecutiveId = (Label)gvRow.FindControl("lblExecutiveId");
            Label lblAlertDate = (Label)gvRow.FindControl("lblAlertDate");
            Label lblProduct = (Label)gvRow.FindControl("lblProduct");
            Label lblLastSpeech = (Label)gvRow.FindControl("lblLastSpeech");
            Label lblStatus = (Label)gvRow.FindControl("lblStatus");
            hfId.Value = lblId.Text;
            // The customer ID is copied too, so the selected enquiry keeps its customer.
            hfCustomerId.Value = lblCustID.Text.Trim();
            txtCustomerName.Text = lblName.Text;
            txtMobile.Text = lblMobileNo.Text;
            txtEmail.Text = lblEmail.Text;
            txtAddress.Text = lblAddress.Text;
            // The lblExecutiveId text must match an item value in ddlExcutive, because setting
            // SelectedValue to a missing value throws.
            ddlExcutive.SelectedValue = lblExecutiveId.Text.Trim();
            // Both dates are reformatted for the date boxes. For example, a label reading
            // 2024-03-05 00:00:00 becomes 2024-03-05.
            txtEnruiryDate.Text = DateTime.Parse(lblEnquiryDate.Text).ToString("yyyy-MM-dd");
            txtAlertDate.Text = DateTime.Parse(lblAlertDate.Text).ToString("yyyy-MM-dd");
            txtProduct.Text = lblProduct.Text.Trim();
            txtConversation.Text = lblLastSpeech.Text.Trim();
            // Locks the fields that btnUpdate_Click does not send, so the form cannot show edits
            // that would not be saved. They stay locked over later postbacks until the page is
            // reloaded.
            ddlExcutive.Enabled = txtCustomerName.Enabled = txtMobile.Enabled = txtAddress.Enabled = txtEmail.Enabled = txtEnruiryDate.Enabled = false;
            chkIsActive.Checked = Convert.ToBoolean(lblStatus.Text);
            btnSave.Visible = false;
            btnUpdate.Visible = true;

        }
        /// <summary>
        /// Updates the selected enquiry. The record it builds carries only the ID, alert date,
        /// product, conversation, status and the modifying user.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    // hfId is empty until a row is selected, and this check returns before
                    // int.Parse would fail on it.
                    if (string.IsNullOrEmpty(hfId.Value))
                    {
                        script = "Please Select Enquiey From List!";
                        ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                        return;
                    }
                    provider = new EnquiryRegister();
                    provider.ID = int.Parse(hfId.Value);
                    provider.AlertDate = DateTime.Parse(txtAlertDate.Text);
                    provider.Product = txtProduct.Text.Trim();
                    provider.Conversation = txtConversation.Text;
                    provider.Status = chkIsActive.Checked ? true : false;
                    // Both CreateBy and LastModifyBy get the current user. LastModifyDate is the
                    // server's current time.
                    provider.CreateBy = SystemUId;
                    provider.LastModifyBy = SystemUId;
                    provider.LastModifyDate = DateTime.Now;
                    objRepository = new EnquiryRepository();
                    oResult = objRepository.Update(provider);
                    if (oResult.ResultState)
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
            catch(Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }
        /// <summary>
        /// Loads each data row's conversation history into its nested gvDetails grid, which costs
        /// one repository call per row bound. Header and footer rows are skipped.
        /// </summary>
        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataKeys needs DataKeyNames set on gvList. The row's key value is passed to
                // GetEnquirySpeech as the enquiry ID.
                string enquiryId = gvList.DataKeys[e.Row.RowIndex].Value.ToString();
                GridView gvDetails = (e.Row.FindControl("gvDetails") as GridView);
                objRepository = new EnquiryRepository();
                DataTable dt = objRepository.GetEnquirySpeech(enquiryId);
                gvDetails.DataSource = dt;
                gvDetails.DataBind();
            }
        }
        /// <summary>
        /// Runs the search with the current search text and date range.
        /// </summary>
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList();
        }
    }
}
