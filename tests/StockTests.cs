/*
 * Follows stock through the Function and Outlet pages. It covers purchases posted and approved
 * into central stock, deliveries from central stock to a branch, returns from a branch, and
 * transfers between branches. Each of these is received or declined on the other side. Records are
 * seeded through Data, the pages are driven through Site, and balances are read back with Qty
 * after each step. Staging a line means a search followed by btnAdd; btnSave then writes a master
 * with a unique narration, which Id uses later to find it. Signing in as Admin or as a new branch
 * user decides which actions the site allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static IXRARIO.Tests.Site;

namespace IXRARIO.Tests
{
    public class StockTests
    {
        /// <summary>
        /// Shared password for every branch user that BranchUser makes.
        /// </summary>
        private const string Password = "Stock@123";

        /// <summary>The balance of central stock (branch 0) or a branch's stock.</summary>
        private static int Qty(int branchId, int productId)
        {
            // Branch 0 stands for central stock. A product with no stock row reads as 0 through
            // the ?? 0 instead of failing.
            return Convert.ToInt32((branchId == 0
                ? Data.Scalar("SELECT BalanceQty FROM CentralStock WHERE ProductId = @P", "@P", productId)
                : Data.Scalar("SELECT BalanceQty FROM BranchStock WHERE BranchId = @B AND ProductId = @P", "@B", branchId, "@P", productId)) ?? 0);
        }

        private static int Id(string sql, string narration)
        {
            // Finds a master row by its unique narration. Convert.ToInt32 turns a null result into
            // 0.
            return Convert.ToInt32(Data.Scalar(sql, "@N", narration));
        }

        /// <summary>A session signed in as a new user of the branch.</summary>
        private static Site BranchUser(int branchId)
        {
            // A unique user id every time, so a user bound to one branch never carries over to
            // another test.
            string userId = Site.Unique("stk");
            Data.User(userId, Password, branchId);
            return Site.SignedIn(userId, Password);
        }

        private static int NewProduct(out string barcode, int supplierId = 0)
        {
            // The barcode is unique and is reused in the product's name and model, so searching by
            // barcode or by model finds just this product.
            barcode = Site.Unique("SBC");
            return Data.Product(barcode + " Item", 100, 150, supplierId, barcode, barcode + "-M");
        }

        /// <summary>Posts the image button of the grid row whose label holds the id.</summary>
        private static Site Click(Site site, string label, object id, string button)
        {
            // Grids show record ids in labels, so the row is found by a span whose id ends with
            // '_' plus the label and whose text equals the id. The id may be an int or a database
            // scalar; only its ToString is compared, and First throws when no such row is shown.
            var span = site.Doc.DocumentNode.SelectNodes("//span[@id]")
                .First(n => n.Id.EndsWith("_" + label) && n.InnerText.Trim() == id.ToString());
            // The button is the image input in that same table row whose name ends with '$' plus
            // the button name.
            var input = span.Ancestors("tr").First().SelectNodes(".//input[@type='image']")
                .First(n => n.GetAttributeValue("name", "").EndsWith("$" + button));
            return site.Post(input.GetAttributeValue("name", "") + ".x");
        }

        private static Site Search(Site site, Dictionary<string, string> values)
        {
            // Search is posted as __EVENTTARGET, with any extra values, such as the supplier
            // drop-down, written over the form.
            return site.Post("$btnSearch", values);
        }

        /// <summary>Searches a product on a staging page and adds it with the quantity (and price) given.</summary>
        private static Site Stage(Site site, string barcode, string qtyBox, int qty, Dictionary<string, string> extra = null)
        {
            // The caller's dictionary is used as it is and gets txtSearch added to it.
            var values = extra ?? new Dictionary<string, string>();
            values["txtSearch"] = barcode;
            Search(site, values);
            // btnAdd stages the searched product with the quantity. Alerts for a bad quantity or
            // low stock come back from this post.
            return site.Post("btnAdd", Values(qtyBox, qty.ToString()));
        }

        private static int PostPurchase(Site site, int supplierId, string narration, params Tuple<string, int>[] lines)
        {
            // A fresh load, so the staged lines below are the only ones saved.
            site.Get("Function/PurchasePosting.aspx");
            foreach (var line in lines)
                Stage(site, line.Item1, "txtPurchaseQty", line.Item2, Values("ddlSupplierlist", supplierId.ToString()));
            // The narration also serves as the chalan number, so both are unique and Id can find
            // the purchase.
            site.Post("btnSave", Values("ddlSupplierlist", supplierId.ToString(), "txtNarration", narration, "txtPurchaseChalan", narration));
            return Id("SELECT ID FROM PurchaseMaster WHERE Narration = @N", narration);
        }

        [Fact]
        public void PurchasePostingSavesAPendingPurchaseOfTheStagedLines()
        {
            string bc1, bc2, bc3;
            int p1 = NewProduct(out bc1);
            int supplier = Convert.ToInt32(Data.Scalar("SELECT SupplierId FROM ProductInfo WHERE ID = @I", "@I", p1));
            NewProduct(out bc2, supplier);
            NewProduct(out bc3);
            var site = Site.SignedIn().Get("Function/PurchasePosting.aspx");

            // bc3's product was made without this supplier, so a search under this supplier must
            // not find it.
            Search(site, Values("ddlSupplierlist", supplier.ToString(), "txtSearch", bc3));
            Assert.Equal("product not exist!", site.Alert());

            // A model number also finds the product, and its name and unit price fill the form.
            Search(site, Values("txtSearch", bc1 + "-M"));
            Assert.Equal(bc1 + " Item", site.Value("txtProduct"));
            Assert.Equal("100.00", site.Value("txtUnitPrice"));
            site.Post("btnAdd", Values("txtPurchaseQty", "0"));
            Assert.Equal("Please Enter Valid Purchase Quantity!", site.Alert());
            // The unit price can be changed while staging, so this line is 3 units at 90.
            site.Post("btnAdd", Values("txtPurchaseQty", "3", "txtUnitPrice", "90"));
            Stage(site, bc2, "txtPurchaseQty", 2);
            Stage(site, bc1, "txtPurchaseQty", 7);
            // The grid holds one more row than there are lines, and the last row's fifth cell
            // holds the quantity total 3 + 2 + 7 = 12.
            Assert.Equal(3, site.Rows("gvList").Count - 1);
            Assert.Equal("12", site.Rows("gvList").Last()[4]);
            // rows[2] is the third line, bc1 × 7, picked by the id in its first cell. Deleting it
            // leaves 2 lines.
            Click(site, "lblID", site.Rows("gvList")[2][0], "btnDelete");
            Assert.Equal(2, site.Rows("gvList").Count - 1);

            string narration = Site.Unique("PP");
            site.Post("btnSave", Values("txtNarration", narration, "txtPurchaseChalan", narration));
            Assert.Null(site.Alert());
            int id = Id("SELECT ID FROM PurchaseMaster WHERE Narration = @N", narration);
            Assert.Equal("P", Data.Scalar("SELECT Status FROM PurchaseMaster WHERE ID = @I", "@I", id));
            // The total is 3 × 90 + 2 × 100 = 470 over 3 + 2 = 5 units. Status P and a central
            // balance still at 0 show that a posted purchase waits for approval.
            Assert.Equal(470m, Data.Scalar("SELECT PurchaseTotal FROM PurchaseMaster WHERE ID = @I", "@I", id));
            Assert.Equal(5m, Convert.ToDecimal(Data.Scalar("SELECT SUM(Quantity) FROM PurchaseDetail WHERE PurchaseId = @I", "@I", id)));
            Assert.Equal(0, Qty(0, p1));
        }

        [Fact]
        public void PostingByAUserWhoIsNotAdminIsRefused()
        {
            string bc;
            int p = NewProduct(out bc);
            int supplier = Convert.ToInt32(Data.Scalar("SELECT SupplierId FROM ProductInfo WHERE ID = @I", "@I", p));
            Data.CentralStock(p, 10, 100, 150);
            // A branch user, not Admin, is used for both pages.
            var site = BranchUser(Data.Branch());
            string narration = Site.Unique("NA");

            site.Get("Function/PurchasePosting.aspx");
            Stage(site, bc, "txtPurchaseQty", 2, Values("ddlSupplierlist", supplier.ToString()));
            site.Post("btnSave", Values("ddlSupplierlist", supplier.ToString(), "txtNarration", narration));
            // The refusal comes on Save, and no purchase with the narration is written.
            Assert.Equal("Only Admin Can Posting Purchase Chalan!", site.Alert());
            Assert.Null(Data.Scalar("SELECT ID FROM PurchaseMaster WHERE Narration = @N", "@N", narration));

            site.Get("Function/DeliveryToBranch.aspx");
            Stage(site, bc, "txtDeliveryQty", 2);
            site.Post("btnSave", Values("ddlBranchlist", "1", "txtNarration", narration));
            // The delivery is refused as well, and central stock stays at its seeded 10.
            Assert.Equal("Only Admin Can Posting Delivery Chalan!", site.Alert());
            Assert.Equal(10, Qty(0, p));
        }

        [Fact]
        public void ApproveAddsEachLineToCentralStockAtItsUnitPriceAndDeclineRemovesThePurchase()
        {
            string bc1, bc2;
            int p1 = NewProduct(out bc1);
            int supplier = Convert.ToInt32(Data.Scalar("SELECT SupplierId FROM ProductInfo WHERE ID = @I", "@I", p1));
            int p2 = NewProduct(out bc2, supplier);
            Data.CentralStock(p1, 5, 100, 150);
            var site = Site.SignedIn();
            // Two pending purchases are posted: 4 of p1 and 6 of p2 to approve, and 9 of p1 to
            // decline.
            int approved = PostPurchase(site, supplier, Site.Unique("PA"), Tuple.Create(bc1, 4), Tuple.Create(bc2, 6));
            int declined = PostPurchase(site, supplier, Site.Unique("PD"), Tuple.Create(bc1, 9));

            site.Get("Function/PurchaseApprove.aspx");
            // Picking a chalan is a drop-down postback, posted as __EVENTTARGET with the chosen
            // id.
            site.Post("$ddlPurchaseChalanList", Values("ddlPurchaseChalanList", approved.ToString()));
            var rows = site.Rows("gvList");
            // From the seventh cell on, the last row reads Grand Total, a blank cell, 4 + 6 = 10
            // units and 10 × 100 = 1,000.00.
            Assert.Equal(new[] { "Grand Total", "", "10", "1,000.00" }, rows.Last().Skip(6).Take(4));
            Assert.Equal("1000.00", site.Value("txtChalanTotal"));
            Assert.Equal("Total 2 Row Found", site.Text("lblCount"));
            // After approval the status is A, p1 holds 5 + 4 = 9, and p2 holds 6 at a CPU of 100,
            // its unit price. The chalan also leaves the drop-down.
            site.Post("btnApprove");
            Assert.Null(site.Alert());
            Assert.Equal("A", Data.Scalar("SELECT Status FROM PurchaseMaster WHERE ID = @I", "@I", approved));
            Assert.Equal(9, Qty(0, p1));
            Assert.Equal(6, Qty(0, p2));
            Assert.Equal(100m, Data.Scalar("SELECT CPU FROM CentralStock WHERE ProductId = @P", "@P", p2));
            Assert.DoesNotContain(approved.ToString(), site.Options("ddlPurchaseChalanList").Keys);

            site.Post("$ddlPurchaseChalanList", Values("ddlPurchaseChalanList", declined.ToString()));
            // Decline deletes the purchase outright, and its 9 units never reach stock, so p1
            // stays at 9.
            site.Post("btnDecline");
            Assert.Null(Data.Scalar("SELECT ID FROM PurchaseMaster WHERE ID = @I", "@I", declined));
            Assert.Equal(9, Qty(0, p1));
        }

        [Fact]
        public void DeliverySavesAPendingChalanTakenOutOfCentralStock()
        {
            string bc1, bc2;
            int p1 = NewProduct(out bc1), p2 = NewProduct(out bc2);
            Data.CentralStock(p1, 10, 100, 150);
            Data.CentralStock(p2, 3, 100, 150);
            int branch = Data.Branch();
            var site = Site.SignedIn().Get("Function/DeliveryToBranch.aspx");
            Stage(site, bc1, "txtDeliveryQty", 4);
            Stage(site, bc2, "txtDeliveryQty", 1);
            Assert.Equal("5", site.Rows("gvList").Last()[4]);
            // Lines of 4 of p1 and 1 of p2 give the total of 5; rows[1], the p2 line, is then
            // deleted.
            Click(site, "lblID", site.Rows("gvList")[1][0], "btnDelete");
            string narration = Site.Unique("DL");
            site.Post("btnSave", Values("ddlBranchlist", branch.ToString(), "txtNarration", narration));
            Assert.Null(site.Alert());

            int id = Id("SELECT ID FROM DeliveryMaster WHERE Narration = @N", narration);
            // Delivery chalan numbers begin with DC.
            Assert.StartsWith("DC", (string)Data.Scalar("SELECT ChalanNo FROM DeliveryMaster WHERE ID = @I", "@I", id));
            // Saving already takes 4 off central stock (10 → 6). p2 stays at 3 because its line
            // was deleted, and the branch gets nothing until it receives.
            Assert.Equal(6, Qty(0, p1));
            Assert.Equal(3, Qty(0, p2));
            Assert.Equal(0, Qty(branch, p1));
        }

        [Fact]
        public void ALineLargerThanTheBalanceOrNotAboveZeroIsRefused()
        {
            string bc;
            int p = NewProduct(out bc);
            Data.CentralStock(p, 5, 100, 150);
            var site = Site.SignedIn().Get("Function/DeliveryToBranch.aspx");
            // 6 is more than the balance of 5, so nothing is staged.
            Stage(site, bc, "txtDeliveryQty", 6);
            Assert.Equal("Not Sufficient Stock!", site.Alert());
            Assert.Empty(site.Rows("gvList"));

            Stage(site, bc, "txtDeliveryQty", 4);
            // The balance drops to 3 after 4 were staged. Save must check the balance again,
            // refuse, and write no delivery.
            Data.CentralStock(p, 3, 100, 150);
            string narration = Site.Unique("DX");
            site.Post("btnSave", Values("ddlBranchlist", "1", "txtNarration", narration));
            Assert.Equal("Not Sufficient Stock!", site.Alert());
            Assert.Null(Data.Scalar("SELECT ID FROM DeliveryMaster WHERE Narration = @N", "@N", narration));
            Assert.Equal(3, Qty(0, p));

            site.Get("Function/DeliveryToBranch.aspx");
            // Zero and negative quantities are refused alike, and the grid must stay empty.
            foreach (int qty in new[] { 0, -2 })
            {
                Stage(site, bc, "txtDeliveryQty", qty);
                Assert.Equal("Please Enter Valid Delivery Quantity!", site.Alert());
            }
            Assert.Empty(site.Rows("gvList"));
            Assert.Equal(3, Qty(0, p));
        }

        [Fact]
        public void BranchReceivesADeliveryDeclinesAnotherAndADeletedLineGoesBack()
        {
            string bc1, bc2;
            int p1 = NewProduct(out bc1), p2 = NewProduct(out bc2);
            Data.CentralStock(p1, 10, 100, 150);
            Data.CentralStock(p2, 10, 100, 150);
            int branch = Data.Branch();
            var admin = Site.SignedIn().Get("Function/DeliveryToBranch.aspx");
            string first = Site.Unique("DR"), second = Site.Unique("DD");
            Stage(admin, bc1, "txtDeliveryQty", 4);
            Stage(admin, bc2, "txtDeliveryQty", 2);
            admin.Post("btnSave", Values("ddlBranchlist", branch.ToString(), "txtNarration", first));
            Stage(admin, bc1, "txtDeliveryQty", 3);
            admin.Post("btnSave", Values("ddlBranchlist", branch.ToString(), "txtNarration", second));
            // p1 leaves central stock at each save: 10 − 4 − 3 = 3.
            Assert.Equal(3, Qty(0, p1));
            int received = Id("SELECT ID FROM DeliveryMaster WHERE Narration = @N", first);
            int declined = Id("SELECT ID FROM DeliveryMaster WHERE Narration = @N", second);
            // The detail id of p2's line in the first delivery, used later to delete that line on
            // the branch side.
            object line = Data.Scalar("SELECT ID FROM DeliveryDetail WHERE DeliveryId = @I AND ProductId = @P", "@I", received, "@P", p2);

            var site = BranchUser(branch).Get("Outlet/OutletReceive.aspx");
            // The branch user sees both pending deliveries.
            Assert.Equal("Total 2 Row Found", site.Text("lblCount"));
            // Deleting a line before receiving sends its 2 units back to central stock (8 → 10).
            Click(site, "lblDetailID", line, "btnDelete");
            Assert.Equal(10, Qty(0, p2));
            // Receiving adds only the remaining line: 4 of p1 reach the branch, none of p2, with
            // an RPU of 150.
            Click(site, "lblID", received, "btnReceived");
            Assert.Equal(4, Qty(branch, p1));
            Assert.Equal(0, Qty(branch, p2));
            Assert.Equal(150m, Data.Scalar("SELECT RPU FROM BranchStock WHERE BranchId = @B AND ProductId = @P", "@B", branch, "@P", p1));
            // Declining the second delivery sends its 3 units back, so central p1 becomes 3 + 3 =
            // 6 and the branch is unchanged. The delivery is kept with status D, and no pending
            // rows remain.
            Click(site, "lblID", declined, "btnDecline");
            Assert.Equal(6, Qty(0, p1));
            Assert.Equal(4, Qty(branch, p1));
            Assert.Empty(site.Rows("gvList"));
            Assert.Equal("D", Data.Scalar("SELECT Status FROM DeliveryMaster WHERE ID = @I", "@I", declined));
        }

        [Fact]
        public void BranchReturnIsReceivedIntoCentralStockOrDeclinedBackToTheBranch()
        {
            string bc1, bc2;
            int p1 = NewProduct(out bc1), p2 = NewProduct(out bc2);
            int branch = Data.Branch();
            Data.BranchStock(branch, p1, 8, 100, 150);
            Data.BranchStock(branch, p2, 5, 100, 150);
            Data.CentralStock(p1, 1, 100, 150);
            var site = BranchUser(branch).Get("Outlet/OutletReturn.aspx");
            // The return page preselects the user's own branch.
            Assert.Equal(branch.ToString(), site.Value("ddlBranchlist"));
            Stage(site, bc1, "txtReturnQty", 0);
            Assert.Equal("Please Enter Valid Delivery Quantity!", site.Alert());
            // 1.5 is refused with the same message as 0. This post reuses the product that is
            // still searched.
            site.Post("btnAdd", Values("txtReturnQty", "1.5"));
            Assert.Equal("Please Enter Valid Delivery Quantity!", site.Alert());
            Assert.Empty(site.Rows("gvList"));
            string first = Site.Unique("RR"), second = Site.Unique("RD");
            Stage(site, bc1, "txtReturnQty", 3);
            Stage(site, bc2, "txtReturnQty", 2);
            // Only the narration is given; the branch drop-down goes back as the page set it.
            site.Post("btnSave", Values("txtNarration", first));
            Assert.Null(site.Alert());
            Stage(site, bc1, "txtReturnQty", 1);
            site.Post("btnSave", Values("txtNarration", second));
            // Saving takes the units off the branch at once: p1 is 8 − 3 − 1 = 4 and p2 is 5 − 2 =
            // 3.
            Assert.Equal(4, Qty(branch, p1));
            Assert.Equal(3, Qty(branch, p2));
            int received = Id("SELECT ID FROM ShopReturnMaster WHERE Narration = @N", first);
            int declined = Id("SELECT ID FROM ShopReturnMaster WHERE Narration = @N", second);
            object line = Data.Scalar("SELECT ID FROM ShopReturnDetail WHERE ReturnId = @I AND ProductId = @P", "@I", received, "@P", p2);

            var admin = Site.SignedIn().Get("Function/BranchReturnReceive.aspx");
            // Deleting p2's line returns its 2 units to the branch (3 → 5).
            Click(admin, "lblDetailID", line, "btnDelete");
            Assert.Equal(5, Qty(branch, p2));
            // With central p1 at int.MaxValue, adding 3 overflows the column, and the database's
            // out-of-range message comes back as the alert. The return stays listed, so it can be
            // received again.
            Data.CentralStock(p1, int.MaxValue, 100, 150);
            Click(admin, "lblID", received, "btnReceived");
            Assert.StartsWith("Out of range value for column", admin.Alert());
            Data.CentralStock(p1, 1, 100, 150);
            Click(admin, "lblID", received, "btnReceived");
            // Reset to 1, receiving gives 1 + 3 = 4. p2 has no central stock because its line was
            // deleted.
            Assert.Equal(4, Qty(0, p1));
            Assert.Equal(0, Qty(0, p2));
            // Declining the second return puts its 1 unit back on the branch (4 → 5) and leaves
            // central stock untouched.
            Click(admin, "lblID", declined, "btnDecline");
            Assert.Equal(5, Qty(branch, p1));
            Assert.Equal(4, Qty(0, p1));
            Assert.DoesNotContain(admin.Doc.DocumentNode.SelectNodes("//span[@id]"), n => n.Id.EndsWith("_lblID") && n.InnerText == received.ToString());
        }

        [Fact]
        public void TransferGoesToAnotherBranchWhichReceivesDeclinesOrRemovesALine()
        {
            string bc1, bc2;
            int p1 = NewProduct(out bc1), p2 = NewProduct(out bc2);
            // Two branches from Data.Branch: one sends and one receives.
            int from = Data.Branch(), to = Data.Branch();
            Data.BranchStock(from, p1, 6, 100, 150);
            Data.BranchStock(from, p2, 6, 100, 150);
            var site = BranchUser(from).Get("Outlet/OutletTransfer.aspx");
            // The sending branch is left out of its own target list.
            Assert.DoesNotContain(from.ToString(), site.Options("ddlBranchlist").Keys);
            string first = Site.Unique("TR"), second = Site.Unique("TD");
            Stage(site, bc1, "txtDeliveryQty", 2);
            // 7 of p2 is more than its 6, so the line is refused.
            Stage(site, bc2, "txtDeliveryQty", 7);
            Assert.Equal("Not Sufficient Stock!", site.Alert());
            // The values -1 and abc go with the product still searched, and both are refused.
            site.Post("btnAdd", Values("txtDeliveryQty", "-1"));
            Assert.Equal("Please Enter Valid Delivery Quantity!", site.Alert());
            site.Post("btnAdd", Values("txtDeliveryQty", "abc"));
            Assert.Equal("Please Enter Valid Delivery Quantity!", site.Alert());
            Stage(site, bc2, "txtDeliveryQty", 3);
            site.Post("btnSave", Values("ddlBranchlist", to.ToString(), "txtNarration", first));
            Assert.Null(site.Alert());
            Stage(site, bc1, "txtDeliveryQty", 1);
            site.Post("btnSave", Values("ddlBranchlist", to.ToString(), "txtNarration", second));
            // The first transfer holds 2 of p1 and 3 of p2, the second 1 of p1. Saving takes them
            // off the sender at once: p1 is 6 − 2 − 1 = 3 and p2 is 6 − 3 = 3.
            Assert.Equal(3, Qty(from, p1));
            Assert.Equal(3, Qty(from, p2));
            int received = Id("SELECT ID FROM TransferMaster WHERE Narration = @N", first);
            int declined = Id("SELECT ID FROM TransferMaster WHERE Narration = @N", second);
            object line = Data.Scalar("SELECT ID FROM TransferDetail WHERE TransferId = @I AND ProductId = @P", "@I", received, "@P", p2);

            var receiver = BranchUser(to).Get("Outlet/OutletTransfer.aspx");
            // The receiving branch opens the same page and sees both pending transfers.
            Assert.Equal("Total 2 Pending Record Found", receiver.Text("lblCount"));
            // Removing p2's line puts its 3 units back on the sender (3 → 6).
            Click(receiver, "lblDetailID", line, "btnRemove");
            Assert.Equal(6, Qty(from, p2));
            // Receiving gives the target 2 of p1 and none of p2.
            Click(receiver, "lblTRFID", received, "btnReceived");
            Assert.Equal(2, Qty(to, p1));
            Assert.Equal(0, Qty(to, p2));
            // Declining returns 1 of p1 to the sender (3 → 4). The target keeps its 2, and nothing
            // stays pending.
            Click(receiver, "lblTRFID", declined, "btnDecline");
            Assert.Equal(4, Qty(from, p1));
            Assert.Equal(2, Qty(to, p1));
            Assert.Empty(receiver.Rows("gvlistReceive"));
        }
    }
}
