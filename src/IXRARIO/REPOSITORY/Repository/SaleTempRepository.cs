/*
 * Keeps the sale lines staged for one user at one branch in the SaleTemp table. Lines are added
 * one at a time, listed with their line totals, removed singly by row ID, or cleared together for
 * the user and branch. Each method is a single DbGateway call and touches no stock table.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    /// <summary>The cart of a user at a branch: the lines of the sale being posted.</summary>
    public class SaleTempRepository : ISaleTempRepository
    {
        /// <summary>
        /// Removes every staged line of this branch and user pair. A pair with no lines matches no
        /// rows.
        /// </summary>
        public Result DeleteByUserId(string branchId, string userId)
        {
            return DbGateway.Execute("DELETE FROM SaleTemp WHERE BranchId = @BranchId AND UserId = @UserId", "@BranchId", branchId, "@UserId", userId);
        }

        public DataTable GetDataTable(string branchId, string userId)
        {
            // Both totals are computed per row in SQL. For example, a line of Quantity 3 at RPU 50
            // and CPU 40 gives TotalRpu 150 and TotalCpu 120.
            return DbGateway.GetDataTable("SELECT ID, ProductId, ProductName, ModelNo, Quantity, CPU, RPU, Quantity * RPU AS TotalRpu, Quantity * CPU AS TotalCpu"
                + " FROM SaleTemp WHERE BranchId = @BranchId AND UserId = @UserId ORDER BY ID", "@BranchId", branchId, "@UserId", userId);
        }

        public Result Insert(SaleTemp provider)
        {
            return DbGateway.Execute("INSERT INTO SaleTemp (BranchId, UserId, ProductId, ProductName, ModelNo, Quantity, CPU, RPU)"
                + " VALUES (@BranchId, @UserId, @ProductId, @ProductName, @ModelNo, @Quantity, @CPU, @RPU)",
                "@BranchId", provider.BranchId, "@UserId", provider.UserId, "@ProductId", provider.ProductId, "@ProductName", provider.ProductName,
                "@ModelNo", provider.ModelNo, "@Quantity", provider.Quantity, "@CPU", provider.CPU, "@RPU", provider.RPU);
        }

        public Result Delete(int id)
        {
            // Matches on row ID alone, without the branch and user filter the other methods apply.
            return DbGateway.Execute("DELETE FROM SaleTemp WHERE ID = @Id", "@Id", id);
        }
    }
}
