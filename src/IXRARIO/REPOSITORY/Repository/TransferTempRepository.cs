/*
 * Stages the lines of a transfer for one user at one branch in TransferTemp. Lines are added,
 * listed with a CPU total, and removed singly or all together. TransferRepository.Insert reads
 * these rows by user and sending branch, then deletes them.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class TransferTempRepository : ITransferTempRepository
    {
        public Result DeleteByUserId(string userId, string branchId)
        {
            // The arguments come user first, then branch, as in ShopReturnTempRepository.
            return DbGateway.Execute("DELETE FROM TransferTemp WHERE UserId = @UserId AND BranchId = @BranchId", "@UserId", userId, "@BranchId", branchId);
        }

        public DataTable GetDataTable(string userId, string branchId)
        {
            // TotalPrice is Quantity * CPU, so 5 units at 12 give 60.
            return DbGateway.GetDataTable("SELECT ID, ProductId, ProductName, ModelNo, Quantity, CPU, Quantity * CPU AS TotalPrice FROM TransferTemp"
                + " WHERE UserId = @UserId AND BranchId = @BranchId ORDER BY ID", "@UserId", userId, "@BranchId", branchId);
        }

        public Result Insert(TransferTemp provider)
        {
            return DbGateway.Execute("INSERT INTO TransferTemp (UserId, BranchId, ProductId, ProductName, ModelNo, Quantity, CPU)"
                + " VALUES (@UserId, @BranchId, @ProductId, @ProductName, @ModelNo, @Quantity, @CPU)",
                "@UserId", provider.UserId, "@BranchId", provider.BranchId, "@ProductId", provider.ProductId, "@ProductName", provider.ProductName,
                "@ModelNo", provider.ModelNo, "@Quantity", provider.Quantity, "@CPU", provider.CPU);
        }

        public Result Delete(int id)
        {
            // Deletes by row ID regardless of user or branch.
            return DbGateway.Execute("DELETE FROM TransferTemp WHERE ID = @Id", "@Id", id);
        }
    }
}
