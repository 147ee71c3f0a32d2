/*
 * Records sales against branch stock. Insert turns the user's SaleTemp cart for a branch into a
 * SaleMaster with SaleDetail lines and subtracts each line from BranchStock. DeleteByInvoice adds
 * the lines back before removing the sale. Both run their steps inside DbGateway.Run on its db
 * handle, and the invoice number is drawn on that same handle through
 * GlobalRepository.NextTextCode. The other methods read a sale by invoice number for display and
 * for credit collection.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SaleRepository : ISaleRepository
    {
        /// <summary>
        /// Saves the sale with the user's cart as its lines and takes them out of the branch's stock, in one transaction.
        /// The invoice no is INV + branch code + two-digit year + a six-digit serial of the branch.
        /// </summary>
        public Result Insert(Sale provider, ref string invoice)
        {
            // A ref parameter cannot be used inside a lambda, so the number is held in this local
            // and copied out afterwards.
            string invoiceNo = null;
            Result oResult = DbGateway.Run(db =>
            {
                // Cart lines are read before the header is written; the cart is keyed by both
                // branch and user.
                DataTable lines = db.Query("SELECT ProductId, ProductName, Quantity, CPU, RPU FROM SaleTemp WHERE BranchId = @BranchId AND UserId = @UserId ORDER BY ID",
                    "@BranchId", provider.BranchId, "@UserId", provider.CreateBy);
                // A null branch code adds nothing to the string. Branch code B1 with a sale in a
                // year ending 25 gives the prefix INVB125.
                string prefix = "INV" + db.Value("SELECT BranchCode FROM BranchProfile WHERE ID = @BranchId", "@BranchId", provider.BranchId) + provider.SaleDate.ToString("yy");
                // Passing db.Value runs the serial lookup on the same handle as the insert that
                // uses the number.
                invoiceNo = GlobalRepository.NextTextCode(db.Value, "SaleMaster", "InvoiceNo", 6, prefix);
                // The header totals are stored as the caller passes them; nothing here recomputes
                // them from the cart lines.
                long saleId = db.InsertId("INSERT INTO SaleMaster (InvoiceNo, BranchId, CustomerId, MobileNo, SaleDate, TotalCostAmount, TotalSaleAmount, TotalDiscAmount,"
                    + " DiscPercent, NetAmount, PaidAmount, CreditAmount, PaymentStatus, MOP, Narration, CreateBy, CreateDate) VALUES (@InvoiceNo, @BranchId, @CustomerId,"
                    + " @MobileNo, @SaleDate, @TotalCostAmount, @TotalSaleAmount, @TotalDiscAmount, @DiscPercent, @NetAmount, @PaidAmount, @CreditAmount, @PaymentStatus,"
                    + " @MOP, @Narration, @CreateBy, @CreateDate)",
                    "@InvoiceNo", invoiceNo, "@BranchId", provider.BranchId, "@CustomerId", provider.CustomerId, "@MobileNo", provider.MobileNo,
                    "@SaleDate", provider.SaleDate, "@TotalCostAmount", provider.TotalCostAmount, "@TotalSaleAmount", provider.TotalSaleAmount,
                    "@TotalDiscAmount", provider.TotalDiscAmount, "@DiscPercent", provider.DiscPercent, "@NetAmount", provider.NetAmount,
                    "@PaidAmount", provider.PaidAmount, "@CreditAmount", provider.CreditAmount, "@PaymentStatus", provider.PaymentStatus,
                    "@MOP", provider.MOP, "@Narration", provider.Narration, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
                foreach (DataRow line in lines.Rows)
                {
                    // The BalanceQty >= @Quantity guard makes the update match no row when stock
                    // is short or the branch has no row for the product, so the affected count is
                    // 0.
                    if (db.Exec("UPDATE BranchStock SET BalanceQty = BalanceQty - @Quantity, LastUpdate = NOW()"
                        + " WHERE BranchId = @BranchId AND ProductId = @ProductId AND BalanceQty >= @Quantity",
                        "@Quantity", line["Quantity"], "@BranchId", provider.BranchId, "@ProductId", line["ProductId"]) == 0)
                    {
                        // The throw stops the loop at the first short product; the header and any
                        // earlier lines have already been written by then.
                        throw new Exception("Not Sufficient Stock of " + line["ProductName"] + "!");
                    }
                    // CPU and RPU are copied from the cart line, so later price changes on the
                    // product do not alter this sale.
                    db.Exec("INSERT INTO SaleDetail (SaleId, ProductId, Quantity, CPU, RPU) VALUES (@SaleId, @ProductId, @Quantity, @CPU, @RPU)",
                        "@SaleId", saleId, "@ProductId", line["ProductId"], "@Quantity", line["Quantity"], "@CPU", line["CPU"], "@RPU", line["RPU"]);
                }
            });
            // The caller's invoice stays unchanged unless Run reports success.
            if (oResult.ResultState) invoice = invoiceNo;
            return oResult;
        }

        /// <summary>The invoice's lines (cols SaleDate, ProductName, ModelNo, Quantity, Price = quantity x unit price).</summary>
        public DataTable GetByInvoice(string invoice)
        {
            return DbGateway.GetDataTable("SELECT m.InvoiceNo, m.SaleDate, p.ProductName, p.ModelNo, d.Quantity, d.RPU, d.Quantity * d.RPU AS Price"
                + " FROM SaleMaster m JOIN SaleDetail d ON d.SaleId = m.ID JOIN ProductInfo p ON p.ID = d.ProductId WHERE m.InvoiceNo = @Invoice ORDER BY d.ID",
                "@Invoice", invoice);
        }

        /// <summary>The sale with its customer when it was sold on credit; SaleDate as yyyy-MM-dd for the date boxes.</summary>
        public DataTable GetCreditSaleByInvoice(string invoice)
        {
            // The inner join on the customer and CreditAmount > 0 return nothing for cash sales or
            // for sales without a customer.
            return DbGateway.GetDataTable("SELECT m.InvoiceNo, b.BranchName, m.BranchId, m.CustomerId, c.Name, c.Mobile, c.Address,"
                + " DATE_FORMAT(m.SaleDate, '%Y-%m-%d') AS SaleDate, m.NetAmount, m.PaidAmount, m.CreditAmount FROM SaleMaster m"
                + " JOIN BranchProfile b ON b.ID = m.BranchId JOIN CustomerInfo c ON c.ID = m.CustomerId WHERE m.InvoiceNo = @Invoice AND m.CreditAmount > 0",
                "@Invoice", invoice);
        }

        /// <summary>Removes the sale and puts its lines back into the branch's stock.</summary>
        public Result DeleteByInvoice(string invoice, string userId)
        {
            return DbGateway.Run(db =>
            {
                // FOR UPDATE locks the sale row for the rest of the work. An unknown invoice gives
                // a null id, so the statements below match no rows.
                object saleId = db.Value("SELECT ID FROM SaleMaster WHERE InvoiceNo = @Invoice FOR UPDATE", "@Invoice", invoice);
                // Quantities are summed per product first because a multi-table UPDATE changes
                // each stock row only once; two lines of the same product, 2 and 3 units, restore
                // 5. The sale's own branch selects the stock rows.
                db.Exec("UPDATE BranchStock s JOIN SaleMaster m ON m.BranchId = s.BranchId JOIN"
                    + " (SELECT ProductId, SUM(Quantity) AS Quantity FROM SaleDetail WHERE SaleId = @SaleId GROUP BY ProductId) d ON d.ProductId = s.ProductId"
                    + " SET s.BalanceQty = s.BalanceQty + d.Quantity, s.LastUpdate = NOW() WHERE m.ID = @SaleId", "@SaleId", saleId);
                // Lines are deleted before the header they point to.
                db.Exec("DELETE FROM SaleDetail WHERE SaleId = @SaleId", "@SaleId", saleId);
                db.Exec("DELETE FROM SaleMaster WHERE ID = @SaleId", "@SaleId", saleId);
            });
        }
    }
}
