/*
 * Handles the login button. It looks up the user by the trimmed user id and by the typed password
 * after GlobalRepository.Encrypt and URL encoding. A missing or inactive user gets one shared
 * message. Otherwise it stores the user's row id, login id, branch id, branch name and full name
 * in session, then redirects to the home page.
 */
using System;
using System.Web;
using IXRARIO.DAL;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB
{
    public partial class Login : System.Web.UI.Page
    {
        private IUserRepository objUserRepository;
        private IBranchRepository objBranchRepository;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            objUserRepository = new UserRepository();
            // GetByLogin compares the stored column as is, so stored passwords must have gone
            // through these same steps: Encrypt first, then UrlEncode.
            UserInfo user = objUserRepository.GetByLogin(txtUserId.Text.Trim(), HttpUtility.UrlEncode(GlobalRepository.Encrypt(txtPassword.Text)));
            // A wrong password and an inactive account show the same message.
            if (user == null || !user.Status)
            {
                lblMessage.Text = "Invalid User Id or Password!";
                return;
            }
            objBranchRepository = new BranchRepository();
            BranchProfile branch = objBranchRepository.GetByID(user.BranchId);
            // The numeric ids are kept as strings, so pages that need numbers must parse them
            // back.
            Session["SystemUId"] = user.ID.ToString();
            Session["UserId"] = user.UserId;
            Session["UserBranchId"] = user.BranchId.ToString();
            Session["UserBranchName"] = branch.BranchName;
            Session["UserFullName"] = user.Name;
            Response.Redirect("~/Home.aspx");
        }
    }
}
