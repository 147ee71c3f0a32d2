/*
 * Product data access: search and write by id, list a group's products, look up central or one
 * branch's stock by key, find one product by supplier and barcode, and generate a new barcode for
 * a group.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IProductRepository
    {
        DataTable GetDataTable(string search);
        Result Insert(ProductInfo provider);
        Result Update(ProductInfo provider);
        Result Delete(int id);
        DataTable GetProductByGroupId(string groupId);
        DataTable GetProductFromCentralStock(string key);
        DataTable GetProductFromBranchStock(string branchId, string key);
        ProductInfo GetBySuplierBarcode(int supplierId, string key);
        string GenerateProductBarcode(string groupId);
    }
}
