/*
 * Handles return chalans that carry goods from a branch back to central stock. Every step except
 * the pending list is handed to one shared StockChalan over ShopReturnMaster and ShopReturnDetail.
 * Its source column is BranchId and its destination is null. So saving takes the lines out of the
 * branch's stock, and receiving adds them to central stock at each line's CPU. Declining, or
 * deleting a line, puts the quantity back into that branch's stock.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ShopReturnRepository : IShopReturnRepository
    {
        /// <summary>
        /// Only CPU is copied from ShopReturnTemp into each detail row, next to ProductId and
        /// Quantity.
        /// </summary>
        private static readonly StockChalan chalan = new StockChalan("ShopReturnMaster", "ShopReturnDetail", "ReturnId", "BranchId", null, "CPU");

        /// <summary>A pending return chalan (RC + serial) holding the user's lines staged at the branch, taken out of the branch's stock.</summary>
        public Result Insert(ShopReturn provider)
        {
            string chalanNo = new GlobalRepository().GenerateTextCode("ShopReturnMaster", "ChalanNo", "6", "RC");
            // The staged rows are picked by CreateBy and BranchId, so CreateBy must equal the
            // UserId the temp rows were stored under. Otherwise no lines are found.
            return chalan.Save("ShopReturnTemp", "UserId = @UserId AND BranchId = @BranchId", new object[] { "@UserId", provider.CreateBy, "@BranchId", provider.BranchId },
                db => db.InsertId("INSERT INTO ShopReturnMaster (ChalanNo, BranchId, ReturnDate, Narration, Status, CreateBy, CreateDate)"
                + " VALUES (@ChalanNo, @BranchId, @ReturnDate, @Narration, 'P', @CreateBy, @CreateDate)",
                "@ChalanNo", chalanNo, "@BranchId", provider.BranchId, "@ReturnDate", provider.ReturnDate, "@Narration", provider.Narration,
                "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate));
        }

        public DataTable GetPendingList()
        {
            // Lists pending returns from every branch, newest ID first. TotalQty is null for a
            // chalan without detail rows. The LEFT JOIN keeps a chalan whose branch has no profile
            // row, showing a null BranchName.
            return DbGateway.GetDataTable("SELECT m.ID, m.ChalanNo, b.BranchName, DATE_FORMAT(m.ReturnDate, '%Y-%m-%d') AS ReturnDate, m.Narration,"
                + " (SELECT SUM(Quantity) FROM ShopReturnDetail WHERE ReturnId = m.ID) AS TotalQty FROM ShopReturnMaster m"
                + " LEFT JOIN BranchProfile b ON b.ID = m.BranchId WHERE m.Status = 'P' ORDER BY m.ID DESC");
        }

        public DataTable GetDetailById(string id)
        {
            return chalan.GetDetail(id);
        }

        public Result ReceivedChalan(int id, string userId)
        {
            return chalan.Receive(id, userId);
        }

        public Result DeclineChalan(int id, string userId)
        {
            return chalan.Decline(id, userId);
        }

        public Result DeleteFromDetail(int detailId)
        {
            return chalan.DeleteLine(detailId);
        }
    }
}
