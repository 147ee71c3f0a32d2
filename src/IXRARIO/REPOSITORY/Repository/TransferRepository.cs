/*
 * Handles stock transfers between two branches. Every step except the pending list goes to one
 * shared StockChalan over TransferMaster and TransferDetail, with TransferFrom as the source
 * column and TransferTo as the destination. Saving takes the staged TransferTemp lines out of the
 * sending branch's stock, and receiving adds them to the receiving branch at each line's CPU.
 * Declining, or deleting a line, returns the quantity to the sender's stock.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class TransferRepository : ITransferRepository
    {
        /// <summary>
        /// Both branch columns are named, so neither end of a transfer is central stock.
        /// </summary>
        private static readonly StockChalan chalan = new StockChalan("TransferMaster", "TransferDetail", "TransferId", "TransferFrom", "TransferTo", "CPU");

        /// <summary>A pending transfer voucher (TR + serial) holding the user's lines staged at the sending branch, taken out of its stock.</summary>
        public Result Insert(Transfer provider)
        {
            string voucherNo = new GlobalRepository().GenerateTextCode("TransferMaster", "VoucherNo", "6", "TR");
            // The temp rows are chosen by creator and sending branch, so lines staged under any
            // other BranchId than TransferFrom are not moved. In the same Run, Save deletes the
            // chosen temp rows once their detail rows exist.
            return chalan.Save("TransferTemp", "UserId = @UserId AND BranchId = @BranchId", new object[] { "@UserId", provider.CreateBy, "@BranchId", provider.TransferFrom },
                db => db.InsertId("INSERT INTO TransferMaster (VoucherNo, TransferFrom, TransferTo, TransferDate, Narration, Status, CreateBy, CreateDate)"
                + " VALUES (@VoucherNo, @TransferFrom, @TransferTo, @TransferDate, @Narration, 'P', @CreateBy, @CreateDate)",
                "@VoucherNo", voucherNo, "@TransferFrom", provider.TransferFrom, "@TransferTo", provider.TransferTo, "@TransferDate", provider.TransferDate,
                "@Narration", provider.Narration, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate));
        }

        /// <summary>The transfers pending for the receiving branch.</summary>
        public DataTable GetPendingList(string branchId)
        {
            // Filtering on TransferTo shows each branch only the transfers addressed to it, newest
            // first. The joined name is the sender's. TotalQty is null for a voucher with no
            // lines.
            return DbGateway.GetDataTable("SELECT m.ID, m.VoucherNo, b.BranchName AS FromBranch, DATE_FORMAT(m.TransferDate, '%Y-%m-%d') AS TransferDate, m.Narration,"
                + " (SELECT SUM(Quantity) FROM TransferDetail WHERE TransferId = m.ID) AS TotalQty FROM TransferMaster m"
                + " LEFT JOIN BranchProfile b ON b.ID = m.TransferFrom WHERE m.TransferTo = @BranchId AND m.Status = 'P' ORDER BY m.ID DESC", "@BranchId", branchId);
        }

        public DataTable GetDetailById(string id)
        {
            return chalan.GetDetail(id);
        }

        public Result DeleteTransferDetail(int detailId)
        {
            // Deleting a voucher's last line also deletes the voucher itself, in
            // StockChalan.DeleteLine.
            return chalan.DeleteLine(detailId);
        }

        public Result ReceivedChalan(int id, string userId)
        {
            return chalan.Receive(id, userId);
        }

        public Result DeclineChalan(int id, string userId)
        {
            return chalan.Decline(id, userId);
        }
    }
}
