/*
 * Handles branch delivery chalans. Insert turns the current user's DeliveryTemp lines into a
 * pending chalan through a shared StockChalan helper; the remaining chalan actions also go through
 * that helper. The chalan number is made by GlobalRepository before the save. Pending chalans stay
 * listed for their branch with status 'P'.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class DeliveryRepository : IDeliveryRepository
    {
        /// <summary>
        /// One static StockChalan, shared by every instance, is set up with the master, detail,
        /// link and branch column names and the price columns.
        /// </summary>
        private static readonly StockChalan chalan = new StockChalan("DeliveryMaster", "DeliveryDetail", "DeliveryId", null, "BranchId", "CPU, RPU");

        /// <summary>A pending delivery chalan (DC + serial) holding the user's staged lines, taken out of central stock.</summary>
        public Result Insert(Delivery provider)
        {
            // The number is "DC" plus a six-digit serial one past the highest existing one, so
            // DC000041 leads to DC000042.
            string chalanNo = new GlobalRepository().GenerateTextCode("DeliveryMaster", "ChalanNo", "6", "DC");
            // Save receives the staging table with its user filter and a callback. The callback
            // inserts the master row with status 'P' and returns its new ID through InsertId.
            return chalan.Save("DeliveryTemp", "UserId = @UserId", new object[] { "@UserId", provider.CreateBy }, db => db.InsertId(
                "INSERT INTO DeliveryMaster (ChalanNo, BranchId, DeliveryDate, Narration, Status, CreateBy, CreateDate)"
                + " VALUES (@ChalanNo, @BranchId, @DeliveryDate, @Narration, 'P', @CreateBy, @CreateDate)",
                "@ChalanNo", chalanNo, "@BranchId", provider.BranchId, "@DeliveryDate", provider.DeliveryDate, "@Narration", provider.Narration,
                "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate));
        }

        public DataTable GetBranchPendingDChalan(string branchId)
        {
            // TotalQty sums the chalan's detail lines. It is NULL when a chalan has none.
            return DbGateway.GetDataTable("SELECT m.ID, m.ChalanNo, DATE_FORMAT(m.DeliveryDate, '%Y-%m-%d') AS DeliveryDate, m.Narration,"
                + " (SELECT SUM(Quantity) FROM DeliveryDetail WHERE DeliveryId = m.ID) AS TotalQty FROM DeliveryMaster m"
                + " WHERE m.BranchId = @BranchId AND m.Status = 'P' ORDER BY m.ID DESC", "@BranchId", branchId);
        }

        public DataTable GetDetailById(string id)
        {
            return chalan.GetDetail(id);
        }

        public Result ReceivedChalan(int id, string userId)
        {
            return chalan.Receive(id, userId);
        }

        public Result DeclineChalan(int id)
        {
            return chalan.Decline(id, null);
        }

        public Result DeleteFromDetail(int detailId)
        {
            return chalan.DeleteLine(detailId);
        }
    }
}
