using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SaleRepository : ISaleRepository
    {
        public Result Insert(Sale provider, ref string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetByInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCreditSaleByInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public Result DeleteByInvoice(string invoice, string userId)
        {
            // The invoice and its lines go; their quantities go back to the branch's stock.
            return DbGateway.Run(db =>
            {
                object id = db.Value("SELECT ID FROM SaleMaster WHERE InvoiceNo = @Invoice FOR UPDATE", "@Invoice", invoice);
                if (id == null) throw new Exception("Invoice not found!");
                if (db.Value("SELECT ID FROM InstallmentMaster WHERE InvoiceNo = @Invoice LIMIT 1", "@Invoice", invoice) != null)
                    throw new Exception("Invoice has an installment: it can not be deleted!");
                db.Exec("INSERT INTO BranchStock (BranchId, ProductId, BalanceQty, CPU, RPU, LastUpdate) SELECT m.BranchId, d.ProductId, SUM(d.Quantity), MAX(d.CPU), MAX(d.RPU), NOW()"
                    + " FROM SaleDetail d JOIN SaleMaster m ON m.ID = d.SaleId WHERE m.ID = @Id GROUP BY m.BranchId, d.ProductId"
                    + " ON DUPLICATE KEY UPDATE BalanceQty = BranchStock.BalanceQty + VALUES(BalanceQty), LastUpdate = NOW()", "@Id", id);
                db.Exec("DELETE FROM SaleDetail WHERE SaleId = @Id", "@Id", id);
                db.Exec("DELETE FROM SaleMaster WHERE ID = @Id", "@Id", id);
            });
        }
    }
}
