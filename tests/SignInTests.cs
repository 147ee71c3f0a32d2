/*
 * Checks sign-in and the login guard through Site sessions. A good sign-in lands on Home with the
 * menu links. A wrong password or an inactive user stays on the login page with one shared
 * message. A page requested without signing in sends the session to login.
 */
using System.Collections.Generic;
using Xunit;

namespace IXRARIO.Tests
{
    public class SignInTests
    {
        [Fact]
        public void AdminSignsInAndSeesTheMenuLinks()
        {
            var site = Site.SignedIn();
            Assert.EndsWith("Home.aspx", site.Url);
            Assert.Contains("Setup/BrandSetup.aspx", site.Html);
            Assert.Contains("Report/Controller/BranchWiseSale.aspx", site.Html);
        }

        [Fact]
        public void WrongPasswordOrInactiveUserStaysOnLoginWithMessage()
        {
            string inactive = Site.Unique("off");
            // Data.User makes the user and returns its id, which the UPDATE then marks inactive
            // with Status 0.
            Data.Exec("UPDATE UserInfo SET Status = 0 WHERE ID = @Id", "@Id", Data.User(inactive, "Right@1", 1));
            foreach (var pair in new[] { new[] { "Admin", "wrong" }, new[] { inactive, "Right@1" } })
            {
                // A fresh Site for each attempt, so no cookie from the previous attempt carries
                // over.
                var site = new Site().Get("login.aspx");
                site.Post("btnLogin", new Dictionary<string, string> { { "txtUserId", pair[0] }, { "txtPassword", pair[1] } });
                Assert.EndsWith("login.aspx", site.Url);
                Assert.Equal("Invalid User Id or Password!", site.Text("lblMessage"));
            }
        }

        [Fact]
        public void PageWithoutSessionGoesToLogin()
        {
            var site = new Site().Get("Setup/BrandSetup.aspx");
            Assert.Contains("login.aspx", site.Url);
        }

        [Fact]
        public void MissingPageShowsThe404Page()
        {
            var site = new Site().Get("NoSuchPage.aspx");
            Assert.Contains("404 - Page Not Found", site.Html);
        }
    }
}
