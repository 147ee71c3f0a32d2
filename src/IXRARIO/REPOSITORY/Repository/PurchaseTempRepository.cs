/*
 * Keeps each user's purchase staging list in PurchaseTemp, keyed by the UserId column. Lines are
 * added one at a time, listed, removed singly by row ID, or removed all at once for the user.
 * PurchaseRepository.Insert turns these rows into a purchase and then clears them.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class PurchaseTempRepository : IPurchaseTempRepository
    {
        public Result DeleteByUserId(string userId)
        {
            return DbGateway.Execute("DELETE FROM PurchaseTemp WHERE UserId = @UserId", "@UserId", userId);
        }

        public DataTable GetDataTable(string userId)
        {
            // The product name stored on the staging row is shown. The left join only adds bar
            // code and model no, which are NULL if the product row is missing. TotalPrice is
            // quantity times unit price.
            return DbGateway.GetDataTable("SELECT t.ID, t.ProductId, t.ProductName, p.BarCode, p.ModelNo, t.Quantity, t.UnitPrice, t.Quantity * t.UnitPrice AS TotalPrice"
                + " FROM PurchaseTemp t LEFT JOIN ProductInfo p ON p.ID = t.ProductId WHERE t.UserId = @UserId ORDER BY t.ID", "@UserId", userId);
        }

        public Result Insert(PurchaseTemp provider)
        {
            return DbGateway.Execute("INSERT INTO PurchaseTemp (UserId, ProductId, ProductName, Quantity, UnitPrice) VALUES (@UserId, @ProductId, @ProductName, @Quantity, @UnitPrice)",
                "@UserId", provider.UserId, "@ProductId", provider.ProductId, "@ProductName", provider.ProductName, "@Quantity", provider.Quantity, "@UnitPrice", provider.UnitPrice);
        }

        public Result Delete(int id)
        {
            // Removes one staging line by its row ID.
            return DbGateway.Execute("DELETE FROM PurchaseTemp WHERE ID = @Id", "@Id", id);
        }
    }
}
