/*
 * Stages the lines of a shop return for one user at one branch in ShopReturnTemp. Lines are added,
 * listed with a CPU total, and removed singly or all at once. ShopReturnRepository.Insert later
 * copies these rows into a pending chalan and deletes them.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ShopReturnTempRepository : IShopReturnTempRepository
    {
        public Result DeleteByUserId(string userId, string branchId)
        {
            // The parameters here come user first, then branch, the reverse of
            // SaleTempRepository.DeleteByUserId.
            return DbGateway.Execute("DELETE FROM ShopReturnTemp WHERE UserId = @UserId AND BranchId = @BranchId", "@UserId", userId, "@BranchId", branchId);
        }

        public DataTable GetDataTable(string userId, string branchId)
        {
            // TotalPrice is Quantity * CPU per line, so 4 units at CPU 25 give 100.
            return DbGateway.GetDataTable("SELECT ID, ProductId, ProductName, ModelNo, Quantity, CPU, Quantity * CPU AS TotalPrice FROM ShopReturnTemp"
                + " WHERE UserId = @UserId AND BranchId = @BranchId ORDER BY ID", "@UserId", userId, "@BranchId", branchId);
        }

        public Result Insert(ShopReturnTemp provider)
        {
            return DbGateway.Execute("INSERT INTO ShopReturnTemp (UserId, BranchId, ProductId, ProductName, ModelNo, Quantity, CPU)"
                + " VALUES (@UserId, @BranchId, @ProductId, @ProductName, @ModelNo, @Quantity, @CPU)",
                "@UserId", provider.UserId, "@BranchId", provider.BranchId, "@ProductId", provider.ProductId, "@ProductName", provider.ProductName,
                "@ModelNo", provider.ModelNo, "@Quantity", provider.Quantity, "@CPU", provider.CPU);
        }

        public Result Delete(int id)
        {
            // Deletes by row ID whatever user or branch owns the line.
            return DbGateway.Execute("DELETE FROM ShopReturnTemp WHERE ID = @Id", "@Id", id);
        }
    }
}
