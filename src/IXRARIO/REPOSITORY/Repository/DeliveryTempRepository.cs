/*
 * Holds a user's staged delivery lines in DeliveryTemp before they become a chalan. Rows are keyed
 * by UserId, so each user works on a separate list.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class DeliveryTempRepository : IDeliveryTempRepository
    {
        public Result DeleteByUserId(string userId)
        {
            // Clears all staged lines of the user at once.
            return DbGateway.Execute("DELETE FROM DeliveryTemp WHERE UserId = @UserId", "@UserId", userId);
        }

        public DataTable GetDataTable(string userId)
        {
            // The LEFT JOIN keeps a staged line even when its product row is gone, leaving BarCode
            // and ModelNo NULL. TotalRPU is Quantity times RPU, so 3 × 250 gives 750.
            return DbGateway.GetDataTable("SELECT t.ID, t.ProductId, t.ProductName, p.BarCode, p.ModelNo, t.Quantity, t.CPU, t.RPU, t.Quantity * t.RPU AS TotalRPU"
                + " FROM DeliveryTemp t LEFT JOIN ProductInfo p ON p.ID = t.ProductId WHERE t.UserId = @UserId ORDER BY t.ID", "@UserId", userId);
        }

        public Result Insert(DeliveryTemp provider)
        {
            return DbGateway.Execute("INSERT INTO DeliveryTemp (UserId, ProductId, ProductName, Quantity, CPU, RPU) VALUES (@UserId, @ProductId, @ProductName, @Quantity, @CPU, @RPU)",
                "@UserId", provider.UserId, "@ProductId", provider.ProductId, "@ProductName", provider.ProductName, "@Quantity", provider.Quantity,
                "@CPU", provider.CPU, "@RPU", provider.RPU);
        }

        public Result Delete(int id)
        {
            // Removes a single staged line by its own ID.
            return DbGateway.Execute("DELETE FROM DeliveryTemp WHERE ID = @Id", "@Id", id);
        }
    }
}
