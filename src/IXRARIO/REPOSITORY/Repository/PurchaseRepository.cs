/*
 * Moves purchases through their life. A user's staged PurchaseTemp lines become a pending ('P')
 * PurchaseMaster with PurchaseDetail lines. The pending purchase is then either approved, which
 * feeds each line into stock through StockChalan.Put, or declined and deleted. Approve and Delete
 * act only on purchases still pending, so only one of them can succeed for a purchase. Each
 * multi-step change runs inside DbGateway.Run on its db handle.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class PurchaseRepository : IPurchaseRepository
    {
        /// <summary>A pending purchase holding the user's staged lines, its total summed from them.</summary>
        public Result Insert(Purchase provider)
        {
            return DbGateway.Run(db =>
            {
                long id = db.InsertId("INSERT INTO PurchaseMaster (ChalanNo, SupplierId, PurchaseDate, PurchaseTotal, Narration, Status, CreateBy, CreateDate)"
                    + " SELECT @ChalanNo, @SupplierId, @PurchaseDate, SUM(Quantity * UnitPrice), @Narration, 'P', @UserId, @CreateDate FROM PurchaseTemp WHERE UserId = @UserId",
                    "@ChalanNo", provider.ChalanNo, "@SupplierId", provider.SupplierId, "@PurchaseDate", provider.PurchaseDate, "@Narration", provider.Narration,
                    "@UserId", provider.CreateBy, "@CreateDate", provider.CreateDate);
                // Copies the same staged lines under the new header id, in the order they were
                // staged.
                db.Exec("INSERT INTO PurchaseDetail (PurchaseId, ProductId, Quantity, UnitPrice) SELECT @Id, ProductId, Quantity, UnitPrice FROM PurchaseTemp WHERE UserId = @UserId ORDER BY ID",
                    "@Id", id, "@UserId", provider.CreateBy);
                // Clearing the staging rows has to come last, because both inserts above read
                // them.
                db.Exec("DELETE FROM PurchaseTemp WHERE UserId = @UserId", "@UserId", provider.CreateBy);
            });
        }

        /// <summary>The pending purchases.</summary>
        public DataTable GetDataTable()
        {
            // CONCAT_WS skips a NULL, so a purchase whose supplier row is missing shows only its
            // chalan number.
            return DbGateway.GetDataTable("SELECT m.ID, CONCAT_WS(' - ', m.ChalanNo, s.Name) AS PurchaseOrder FROM PurchaseMaster m"
                + " LEFT JOIN SupplierInfo s ON s.ID = m.SupplierId WHERE m.Status = 'P' ORDER BY m.ID");
        }

        /// <summary>The purchase's lines, each with its header (ID is the purchase's).</summary>
        public DataTable GetPurchaseDetail(string id)
        {
            // The purchase date is formatted yyyy-MM-dd. Each row repeats the header fields and
            // adds a line total of quantity times unit price.
            return DbGateway.GetDataTable("SELECT m.ID, d.ID AS DetailId, m.ChalanNo, DATE_FORMAT(m.PurchaseDate, '%Y-%m-%d') AS PurchaseDate, s.Name AS SupplierName,"
                + " m.Narration, m.PurchaseTotal, p.ProductName, p.BarCode, p.ModelNo, b.BrandName, g.GroupName, p.RPU, d.UnitPrice, d.Quantity AS PurchaseQty,"
                + " d.Quantity * d.UnitPrice AS TotalPrice FROM PurchaseMaster m JOIN PurchaseDetail d ON d.PurchaseId = m.ID"
                + " LEFT JOIN SupplierInfo s ON s.ID = m.SupplierId LEFT JOIN ProductInfo p ON p.ID = d.ProductId"
                + " LEFT JOIN BrandInfo b ON b.ID = p.BrandId LEFT JOIN GroupInfo g ON g.ID = p.GroupId WHERE m.ID = @Id ORDER BY d.ID", "@Id", id);
        }

        /// <summary>Approved: each line is added to central stock at its unit price.</summary>
        public Result Approve(Purchase provider)
        {
            return DbGateway.Run(db =>
            {
                // The Status = 'P' guard makes the update match no row once the purchase is no
                // longer pending. The throw then skips the stock posting, so stock is not added
                // twice for the same purchase.
                if (db.Exec("UPDATE PurchaseMaster SET Status = @Status, Narration = @Narration, ApproveBy = @ApproveBy, ApproveDate = @ApproveDate WHERE ID = @Id AND Status = 'P'",
                    "@Status", provider.Status, "@Narration", provider.Narration, "@ApproveBy", provider.ApproveBy, "@ApproveDate", provider.ApproveDate, "@Id", provider.ID) == 0)
                    throw new Exception("This purchase is no longer pending!");
                // Each stored detail line is passed to StockChalan.Put with its product, quantity
                // and unit price.
                foreach (DataRow line in db.Query("SELECT * FROM PurchaseDetail WHERE PurchaseId = @Id", "@Id", provider.ID).Rows)
                    StockChalan.Put(db, null, line["ProductId"], Convert.ToInt32(line["Quantity"]), line["UnitPrice"], null);
            });
        }

        /// <summary>Declined: the pending purchase and its lines are removed.</summary>
        public Result Delete(int id)
        {
            return DbGateway.Run(db =>
            {
                // Only pending headers are deleted, so an approved purchase, whose lines are
                // already in stock, cannot be removed here.
                if (db.Exec("DELETE FROM PurchaseMaster WHERE ID = @Id AND Status = 'P'", "@Id", id) == 0)
                    throw new Exception("This purchase is no longer pending!");
                // Lines are removed only after the header delete has been confirmed.
                db.Exec("DELETE FROM PurchaseDetail WHERE PurchaseId = @Id", "@Id", id);
            });
        }
    }
}
