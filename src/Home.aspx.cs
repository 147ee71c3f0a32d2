/*
 * Shows the home menu. A visitor with no SystemUId session value is sent to the login page. On
 * first load, the rows that GetByParentID returns for the session's UserId are bound to rptMenu.
 */
using System;
using System.Data;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB
{
    public partial class Home : System.Web.UI.Page
    {
        private IMenuUrlRepository objMenuRepository;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
                return;
            }
            if (!IsPostBack)
            {
                objMenuRepository = new MenuUrlRepository();
                rptMenu.DataSource = objMenuRepository.GetByParentID("", Session["UserId"].ToString());
                rptMenu.DataBind();
            }
        }

        /// <summary>
        /// Returns the menu rows under parentId for the session's UserId. A new repository is
        /// created on each call.
        /// </summary>
        protected DataTable GetDataForMenu(string parentId)
        {
            objMenuRepository = new MenuUrlRepository();
            return objMenuRepository.GetByParentID(parentId, Session["UserId"].ToString());
        }
    }
}
