/*
 * Read-only report queries, each returning a DataTable. They cover invoices, complaint receipts,
 * sales, installments, branch and central stock, transfers, returns, deliveries, purchases and SMS
 * records. All filters and dates are passed as strings, so any parsing happens in the
 * implementation.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IReportRepository
    {
        DataTable GetInvoiceDetail(string invoice);
        DataTable GetComplainReceipt(string complainNo);
        /// <summary>
        /// Each summary and detail pair takes the same filters, so a page can show both views for
        /// one selection.
        /// </summary>
        DataTable GetSaleSummary(string branchId, string invoice, string fromDate, string toDate);
        DataTable GetSaleDetail(string branchId, string invoice, string fromDate, string toDate);
        DataTable GetProductwiseSale(string branchId, string groupId, string productId, string fromDate, string toDate);
        DataTable GetInstallmentInvoice(string invoice);
        DataTable GetInstallmentSummary(string branchId, string invoice, string status);
        /// <summary>
        /// Branch stock reports filter by branch, group and product. The central stock pair drops
        /// the branch filter.
        /// </summary>
        DataTable GetBranchStockSummary(string branchId, string groupId, string productId);
        DataTable GetBranchStockDetail(string branchId, string groupId, string productId);
        /// <summary>
        /// Transfer reports filter by source and target branch, date range and voucher.
        /// GetTransferChalan reads a single voucher.
        /// </summary>
        DataTable GetTransferSummary(string fromBranch, string toBranch, string fromDate, string toDate, string voucher);
        DataTable GetTransferDetail(string fromBranch, string toBranch, string fromDate, string toDate, string voucher);
        DataTable GetTransferChalan(string voucher);
        DataTable GetReturnSummary(string chalan, string branchId, string fromDate, string toDate);
        DataTable GetReturnDetail(string chalan, string branchId, string fromDate, string toDate);
        DataTable GetReturnChalan(string chalan);
        DataTable GetCentralStockSummary(string groupId, string productId);
        DataTable GetCentralStockDetail(string groupId, string productId);
        DataTable GetDeliveryChalanSummary(string chalan, string branchId, string fromDate, string toDate);
        DataTable GetDeliveryChalanDetail(string chalan, string branchId, string groupId, string productId, string fromDate, string toDate);
        DataTable GetPurchaseSummary(string chalan, string supplierId, string fromDate, string toDate);
        DataTable GetPurchaseDetail(string chalan, string supplierId, string fromDate, string toDate);
        DataTable GetSmsRegisterDetail(string search, string fromDate, string toDate);
    }
}
