/*
 * Drives the admin and configuration pages through Site as a signed-in user, and checks results
 * both in the rendered grid rows and straight in the database through Data. Most tests make their
 * names with Site.Unique and then find their rows by those names, so rows left by other tests do
 * not interfere. The common flow is save, select the grid row so its values come back into the
 * form, update, then read the row again. Password tests judge the result by trying to sign in
 * rather than by reading the stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static IXRARIO.Tests.Site;

namespace IXRARIO.Tests
{
    public class AdminTests
    {
        /// <summary>Clicks a button (ImageButton) in the grid row that holds the text.</summary>
        private static Site ClickInRow(Site site, string text, string button)
        {
            // Matches a row of the grid whose id contains gvList where one cell's
            // whitespace-normalised text equals text exactly, then an input in that row whose name
            // contains the button id. Text is placed inside single quotes in the expression, so it
            // must not hold an apostrophe.
            var input = site.Doc.DocumentNode.SelectSingleNode("//table[contains(@id,'gvList')]//tr[td[normalize-space(.)='" + text + "']]//input[contains(@name,'$" + button + "')]");
            Assert.True(input != null, "no row holding " + text);
            // An ImageButton click reaches ASP.NET as the click coordinates, posted under name.x
            // and name.y, so posting name.x is what makes the server raise the button's event.
            return site.Post(input.GetAttributeValue("name", "") + ".x");
        }

        private static List<string> Row(Site site, string text)
        {
            // Contains compares whole cells, so the text must equal one cell. The result is null
            // when no row matches, which the delete tests use to prove a row is gone.
            return site.Rows("gvList").FirstOrDefault(r => r.Contains(text));
        }

        private static bool CanSignIn(string userId, string password)
        {
            // Any exception counts as a refused sign-in, so an unrelated failure during sign-in
            // also gives false.
            try { Site.SignedIn(userId, password); return true; }
            catch (Exception) { return false; }
        }

        [Fact]
        public void BranchIsAddedSearchedSelectedAndUpdated()
        {
            // Checks that saving creates a branch with a generated code, that search and select
            // load it back into the form, and that an update keeps the fields it did not post.
            string name = Site.Unique("Branch"), renamed = name + "X";
            var site = Site.SignedIn().Get("Configaration/BranchConfigaration.aspx");
            site.Post("btnSave", Values("txtBranchName", name, "txtOpeningDate", "2024-03-05", "txtMobileNo", "0170001", "txtEmail", "b@x.com", "txtAddress", "Road 1"));
            // The branch code is made by the page, so it is read back from the database and then
            // expected unchanged in the grid after the update.
            string code = (string)Data.Scalar("SELECT BranchCode FROM BranchProfile WHERE BranchName = @N", "@N", name);
            Assert.Matches("^BR[0-9]{3,}$", code);

            site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", name));
            // The unique name makes exactly one row match the search.
            Assert.Equal("Total 1 Row Found", site.Text("lblCount"));
            ClickInRow(site, name, "btnSelect");
            Assert.Equal("2024-03-05", site.Value("txtOpeningDate"));
            Assert.Equal("0170001", site.Value("txtMobileNo"));
            // After a row is selected, the page must offer Update in place of Save.
            Assert.NotNull(site.Element("btnUpdate"));
            Assert.Null(site.Element("btnSave"));

            // Email and address are not posted here; the expected row below shows that they
            // survive from the selected record.
            site.Post("btnUpdate", Values("txtBranchName", renamed, "txtMobileNo", "0170002", "txtOpeningDate", "2025-01-31"));
            site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", renamed));
            var row = Row(site, renamed);
            // The first two cells are skipped. The rest must be, in order, the same code, the new
            // name, the new date, the new mobile, the untouched email and address, and the active
            // flag shown as True.
            Assert.Equal(new[] { code, renamed, "2025-01-31", "0170002", "b@x.com", "Road 1", "True" }, row.Skip(2));
        }

        [Fact]
        public void BranchSearchIsKeptWhenPaging()
        {
            string name = Site.Unique("Paged");
            // Twenty-one branches share one prefix so that the search result needs a second grid
            // page.
            for (int i = 0; i < 21; i++) Data.Branch(name + i);
            var site = Site.SignedIn().Get("Configaration/BranchConfigaration.aspx");
            site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", name));
            // This post sends no txtSearch value, so finding the prefix on page 2 shows that the
            // page kept the earlier search across paging.
            site.Post("$ctl00$MainContent$gvList", null, "Page$2");
            // Single requires exactly one row with more than one cell on page 2, so with 21
            // matches the test expects pages of 20 rows. The row's fourth cell must start with the
            // prefix.
            Assert.StartsWith(name, site.Rows("gvList").Single(r => r.Count > 1)[3]);
        }

        [Fact]
        public void CompanyIsAddedSelectedAndUpdated()
        {
            string name = Site.Unique("Company"), renamed = name + "X";
            var site = Site.SignedIn().Get("Configaration/CompanyConfigaration.aspx");
            site.Post("btnSave", Values("txtCompanyName", name, "txtOpeningDate", "2020-01-02", "txtMobileNo", "0180001", "txtTradeLicenseNo", "TL-1", "txtWebsite", "x.com"));
            // Unlike the branch page, the company grid shows the new row without a search.
            Assert.NotNull(Row(site, name));

            ClickInRow(site, name, "btnSelect");
            Assert.Equal("2020-01-02", site.Value("txtOpeningDate"));
            Assert.Equal("TL-1", site.Value("txtTradeLicenseNo"));
            // Only the name and slogan are posted. Date, licence, mobile and website must carry
            // over from the selected record.
            site.Post("btnUpdate", Values("txtCompanyName", renamed, "txtSlogan", "Best prices"));
            var row = Row(site, renamed);
            // The two empty strings are cells for fields that this test never filled.
            Assert.Equal(new[] { renamed, "2020-01-02", "TL-1", "0180001", "", "", "Best prices", "x.com" }, row.Skip(2));
            // The old name is gone, so the update renamed the selected row instead of adding a
            // second one.
            Assert.Null(Row(site, name));
        }

        [Fact]
        public void SmsApiSettingIsAddedSelectedUpdatedAndDeleted()
        {
            // The URL identifies the grid row, so it is made unique for each run.
            string url = "http://" + Site.Unique("sms") + ".test/send";
            var site = Site.SignedIn().Get("Configaration/SmsApiConfigaration.aspx");
            // The active status is posted as "1" and shown in the grid as True. At the update
            // below, "0" shows as False.
            site.Post("btnSave", Values("txtApiUrl", url, "txtApiKey", "K1", "txtSenderId", "IXR", "ddlType", "Masking", "ddlActiveStatus", "1"));
            Assert.Equal(new[] { url, "K1", "IXR", "Masking", "True" }, Row(site, url).Skip(2));

            ClickInRow(site, url, "btnSelect");
            Assert.Equal("Masking", site.Value("ddlType"));
            Assert.Equal("1", site.Value("ddlActiveStatus"));
            // Sender id is not posted, and the expected row still holds it.
            site.Post("btnUpdate", Values("txtApiKey", "K2", "ddlType", "Non-Masking", "ddlActiveStatus", "0"));
            Assert.Equal(new[] { url, "K2", "IXR", "Non-Masking", "False" }, Row(site, url).Skip(2));

            ClickInRow(site, url, "btnDelete");
            Assert.Null(Row(site, url));
            // The count is read from the table, so deleting must remove the record and not only
            // hide it from the grid. MySQL returns COUNT as a 64-bit value, hence the 0L.
            Assert.Equal(0L, Convert.ToInt64(Data.Scalar("SELECT COUNT(*) FROM ApiConfigaration WHERE ApiUrl = @U", "@U", url)));
        }

        [Fact]
        public void SmsTemplateIsAddedSelectedUpdatedAndDeleted()
        {
            string function = Site.Unique("Fn");
            var site = Site.SignedIn().Get("Configaration/SmsTemplateConfigaration.aspx");
            // Unlike the SMS API grid, the template grid shows the active status as the raw "1" or
            // "0".
            site.Post("btnSave", Values("txtFunction", function, "txtParamaterNo", "2", "txtParameterName", "Name,Amount", "txtMessage", "Dear {0}, paid {1}", "ddlActiveStatus", "1"));
            Assert.Equal(new[] { function, "2", "Name,Amount", "Dear {0}, paid {1}", "1" }, Row(site, function).Skip(2));

            ClickInRow(site, function, "btnSelect");
            // The textarea value is trimmed, so whitespace around the message text is tolerated.
            Assert.Equal("Dear {0}, paid {1}", site.Value("txtMessage").Trim());
            // The parameter names are not posted, and the expected row keeps them.
            site.Post("btnUpdate", Values("txtParamaterNo", "1", "txtMessage", "Hello {0}", "ddlActiveStatus", "0"));
            Assert.Equal(new[] { function, "1", "Name,Amount", "Hello {0}", "0" }, Row(site, function).Skip(2));

            ClickInRow(site, function, "btnDelete");
            Assert.Null(Row(site, function));
        }

        [Fact]
        public void UserIsCreatedSignsInAndIsUpdated()
        {
            // Two branches: the user is created in the first and moved to the other by the update.
            int branch = Data.Branch(), other = Data.Branch();
            string userId = Site.Unique("u");
            var site = Site.SignedIn().Get("Admin/UserProfile.aspx");
            site.Post("btnSave", Values("ddlBranchList", branch.ToString(), "txtUserFullName", "Rahim", "txtUserId", userId, "txtPassword", "Pw@1", "txtMobileNo", "0190001", "txtEmail", "r@x.com"));
            // The stored password must differ from the typed one. Data.User shows the stored form
            // the site is expected to use.
            Assert.NotEqual("Pw@1", Data.Scalar("SELECT Password FROM UserInfo WHERE UserId = @U", "@U", userId));
            Assert.True(CanSignIn(userId, "Pw@1"));
            // A second save with the same user id must be refused, with an alert that starts with
            // "Duplicate entry".
            site.Post("btnSave", Values("ddlBranchList", branch.ToString(), "txtUserFullName", "Karim", "txtUserId", userId, "txtPassword", "Pw@2", "txtMobileNo", "0190003"));
            Assert.StartsWith("Duplicate entry", site.Alert());

            site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", userId));
            ClickInRow(site, userId, "btnSelect");
            Assert.Equal("r@x.com", site.Value("txtEmail"));
            Assert.Equal(branch.ToString(), site.Value("ddlBranchList"));
            // No password is posted with the update, and the sign-in check at the end shows that
            // the old password still works.
            site.Post("btnUpdate", Values("ddlBranchList", other.ToString(), "txtUserFullName", "Rahim Uddin", "txtMobileNo", "0190002"));
            site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", userId));
            // The branch name that Data.Branch generated is read back, because the grid shows the
            // name and not the id.
            Assert.Equal(new[] { userId, "Rahim Uddin", (string)Data.Scalar("SELECT BranchName FROM BranchProfile WHERE ID = @B", "@B", other), "0190002", "r@x.com", "True" },
                Row(site, userId).Skip(2));
            Assert.True(CanSignIn(userId, "Pw@1"));
        }

        [Fact]
        public void RequiredFieldsAreRefused()
        {
            var site = Site.SignedIn().Get("Configaration/BranchConfigaration.aspx");
            // Each page refuses a save that lacks a required field, and the alert text names the
            // missing field on each page.
            site.Post("btnSave", Values("txtBranchName", "", "txtMobileNo", "0170009"));
            Assert.Equal("Please Enter Branch Name!", site.Alert());

            site.Get("Configaration/CompanyConfigaration.aspx").Post("btnSave", Values("txtCompanyName", Site.Unique("Co")));
            Assert.Equal("Please Enter Mobile No!", site.Alert());

            site.Get("Configaration/SmsApiConfigaration.aspx").Post("btnSave", Values("txtApiUrl", "http://x", "txtApiKey", "k", "txtSenderId", "s", "ddlType", "Masking"));
            Assert.Equal("Please Select Active Status!", site.Alert());

            site.Get("Configaration/SmsTemplateConfigaration.aspx").Post("btnSave", Values("txtFunction", "f", "txtMessage", "", "txtParamaterNo", "1", "ddlActiveStatus", "1"));
            Assert.Equal("Please Enter Api Key!", site.Alert());

            string userId = Site.Unique("e");
            site.Get("Admin/UserProfile.aspx").Post("btnSave", Values("ddlBranchList", "1", "txtUserFullName", "N", "txtUserId", userId, "txtMobileNo", "01"));
            Assert.Equal("Please Enter Password!", site.Alert());
            // Data.Scalar gives null both for no row and for a NULL column, so this proves the
            // refused save wrote no user.
            Assert.Null(Data.Scalar("SELECT ID FROM UserInfo WHERE UserId = @U", "@U", userId));
        }

        [Fact]
        public void AdminChangesAUsersPasswordAndOnlyTheNewOneSignsIn()
        {
            int branch = Data.Branch();
            string userId = Site.Unique("p");
            int id = Data.User(userId, "Old@1", branch);
            var site = Site.SignedIn().Get("Admin/PasswordChange.aspx");
            // Posting back through the branch list refills ddlUserlist with that branch's users.
            // The user must be chosen after that, which is why the posts follow this order.
            site.Post("$ddlBranchList", Values("ddlBranchList", branch.ToString()));
            Assert.Contains(userId, site.Options("ddlUserlist").Values);
            site.Post("$ddlUserlist", Values("ddlUserlist", id.ToString()));
            // Data.User names each user after its id with " Name" appended, so this shows that
            // choosing the user loaded its record.
            Assert.Equal(userId + " Name", site.Value("txtFullName"));
            // An empty new password is refused before the valid one is posted.
            site.Post("btnUpdate", Values("txtNewPassword", ""));
            Assert.Equal("Please Enter New Password!", site.Alert());
            site.Post("btnUpdate", Values("txtNewPassword", "New@1"));

            Assert.True(CanSignIn(userId, "New@1"));
            Assert.False(CanSignIn(userId, "Old@1"));
        }

        [Fact]
        public void AnyOtherUserChangesOnlyHisOwnPassword()
        {
            int branch = Data.Branch();
            string userId = Site.Unique("q"), otherId = Site.Unique("r");
            int id = Data.User(userId, "Old@2", branch), other = Data.User(otherId, "Other@2", branch);
            var site = Site.SignedIn(userId, "Old@2").Get("Admin/PasswordChange.aspx");
            // A user who is not the admin gets a disabled branch list and a user list already set
            // to his own id.
            Assert.NotNull(site.Element("ddlBranchList").Attributes["disabled"]);
            Assert.Equal(id.ToString(), site.Value("ddlUserlist"));
            // The posted ddlUserlist names another user, but only the signed-in user's password
            // may change. The two sign-in checks below prove both outcomes.
            site.Post("btnUpdate", Values("txtNewPassword", "New@2", "ddlUserlist", other.ToString()));

            Assert.True(CanSignIn(userId, "New@2"));
            Assert.True(CanSignIn(otherId, "Other@2"));
        }

        [Fact]
        public void HandedOutMenusAreShownAgainAndAreExactlyTheUsersLandingPage()
        {
            int branch = Data.Branch();
            string userId = Site.Unique("m");
            int id = Data.User(userId, "Menu@1", branch);
            var site = Site.SignedIn().Get("Admin/MenuDistribution.aspx");
            // chooseUser repeats the two dependent postbacks (branch, then user) that load that
            // user's current permissions.
            Func<Site, Site> chooseUser = s => s.Post("$ddlBranchList", Values("ddlBranchList", branch.ToString()))
                .Post("$ddlUserlist", Values("ddlUserlist", id.ToString()));
            // For each checked checkbox, ticked swaps ckhSubMenu for hdn in the checkbox name to
            // find its hidden input, and returns that input's value as the menu id. With no
            // checkbox checked, SelectNodes gives null, hence the empty fallback.
            Func<List<string>> ticked = () => (site.Doc.DocumentNode.SelectNodes("//input[@type='checkbox'][@checked]") ?? Enumerable.Empty<HtmlAgilityPack.HtmlNode>())
                .Select(n => site.Doc.DocumentNode.SelectSingleNode("//input[@name='" + n.GetAttributeValue("name", "").Replace("ckhSubMenu", "hdn") + "']").GetAttributeValue("value", "")).ToList();
            // box does the reverse of ticked: it finds the hidden input that holds a menu id and
            // turns its name into the matching checkbox name, ready to post as "on".
            Func<string, string> box = menuId => site.Doc.DocumentNode.SelectSingleNode("//input[@type='hidden'][@value='" + menuId + "'][contains(@name,'$hdn')]")
                .GetAttributeValue("name", "").Replace("$hdn", "$ckhSubMenu");

            chooseUser(site);
            Assert.Empty(ticked());
            // Select all must tick every checkbox on the page, menu 75 among them.
            site.Post("btnSelectALL");
            Assert.Contains("75", ticked());
            Assert.Equal(site.Doc.DocumentNode.SelectNodes("//input[@type='checkbox']").Count, ticked().Count);
            site.Post("btnClearAll");
            Assert.Empty(ticked());
            // "on" is what a browser posts for a checked box that has no value attribute.
            site.Post("btnSave", Values(box("11"), "on", box("21"), "on"));
            // The test expects the stored list to start with -1, followed by the chosen ids in the
            // order they appear.
            Assert.Equal("-1,11,21", Data.Scalar("SELECT MenuIdList FROM MenuPermission WHERE UId = @U", "@U", id));

            // Reloading the page and choosing the user again shows that the saved permission is
            // read back, and not just left over in the form.
            chooseUser(site.Get("Admin/MenuDistribution.aspx"));
            Assert.Equal(new[] { "11", "21" }, ticked());

            // Signing in as that user must show exactly the two granted pages as links, with their
            // group headings in the same order.
            var home = Site.SignedIn(userId, "Menu@1");
            var links = home.Doc.DocumentNode.SelectNodes("//div[@class='content']//a").Select(a => a.GetAttributeValue("href", "")).ToList();
            Assert.Equal(new[] { "/Setup/BrandSetup.aspx", "/Configaration/BranchConfigaration.aspx" }, links);
            Assert.Equal(new[] { "Setup", "Configaration" }, home.Doc.DocumentNode.SelectNodes("//div[@class='content']//h3").Select(h => h.InnerText.Trim()));
        }
    }
}
