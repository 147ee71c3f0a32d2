using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ReportRepository : IReportRepository
    {
        /// <summary>The sale invoice: one row per line with the sale's branch, customer and totals.</summary>
        public DataTable GetInvoiceDetail(string invoice)
        {
            return DbGateway.GetDataTable("SELECT m.InvoiceNo, DATE_FORMAT(m.SaleDate, '%Y-%m-%d') AS SaleDate, b.BranchName, c.Name AS CustomerName, m.MobileNo,"
                + " p.ProductName, p.ModelNo, d.Quantity, d.RPU, d.Quantity * d.RPU AS Amount, m.TotalSaleAmount, m.TotalDiscAmount, m.NetAmount, m.PaidAmount,"
                + " m.CreditAmount, m.MOP, m.Narration FROM SaleMaster m JOIN SaleDetail d ON d.SaleId = m.ID JOIN ProductInfo p ON p.ID = d.ProductId"
                + " JOIN BranchProfile b ON b.ID = m.BranchId LEFT JOIN CustomerInfo c ON c.ID = m.CustomerId WHERE m.InvoiceNo = @Invoice ORDER BY d.ID",
                "@Invoice", invoice);
        }

        /// <summary>The complaint receipt: the complaint with its branch and customer.</summary>
        public DataTable GetComplainReceipt(string complainNo)
        {
            return DbGateway.GetDataTable("SELECT r.ComplainNo, DATE_FORMAT(r.ComplainDate, '%Y-%m-%d') AS ComplainDate, b.BranchName, c.Name AS CustomerName,"
                + " c.Mobile, c.Address, r.Invoice, DATE_FORMAT(r.InvoiceDate, '%Y-%m-%d') AS InvoiceDate, r.ProductDetail, r.Quantity, r.Price, r.Problem, r.Remarks"
                + " FROM ComplainRegister r JOIN BranchProfile b ON b.ID = r.BranchId LEFT JOIN CustomerInfo c ON c.ID = r.CustomerId WHERE r.ComplainNo = @ComplainNo",
                "@ComplainNo", complainNo);
        }

        public DataTable GetSaleSummary(string branchId, string invoice, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSaleDetail(string branchId, string invoice, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProductwiseSale(string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallmentInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallmentSummary(string branchId, string invoice, string status)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchStockSummary(string branchId, string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchStockDetail(string branchId, string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferSummary(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferDetail(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferChalan(string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnDetail(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnChalan(string chalan)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCentralStockSummary(string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCentralStockDetail(string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDeliveryChalanSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDeliveryChalanDetail(string chalan, string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPurchaseSummary(string chalan, string supplierId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPurchaseDetail(string chalan, string supplierId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSmsRegisterDetail(string search, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }
    }
}
