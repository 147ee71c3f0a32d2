using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ProductRepository : IProductRepository
    {
        public DataTable GetDataTable(string search)
        {
            throw new NotImplementedException();
        }

        public Result Insert(ProductInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(ProductInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProductByGroupId(string groupId)
        {
            throw new NotImplementedException();
        }

        private const string StockSql = "SELECT p.ID, p.ProductName, b.BrandName, g.GroupName, p.BarCode, p.ModelNo, s.BalanceQty, s.CPU, s.RPU"
            + " FROM ProductInfo p LEFT JOIN BrandInfo b ON b.ID = p.BrandId LEFT JOIN GroupInfo g ON g.ID = p.GroupId";

        /// <summary>The product with the barcode or model no, with its balance in central stock.</summary>
        public DataTable GetProductFromCentralStock(string key)
        {
            return DbGateway.GetDataTable(StockSql + " JOIN CentralStock s ON s.ProductId = p.ID"
                + " WHERE p.BarCode = @Key OR p.ModelNo = @Key ORDER BY p.ID LIMIT 1", "@Key", key);
        }

        /// <summary>The product with the barcode or model no, with its balance in the branch's stock.</summary>
        public DataTable GetProductFromBranchStock(string branchId, string key)
        {
            return DbGateway.GetDataTable(StockSql + " JOIN BranchStock s ON s.ProductId = p.ID AND s.BranchId = @BranchId"
                + " WHERE p.BarCode = @Key OR p.ModelNo = @Key ORDER BY p.ID LIMIT 1", "@BranchId", branchId, "@Key", key);
        }

        public ProductInfo GetBySuplierBarcode(int supplierId, string key)
        {
            throw new NotImplementedException();
        }

        public string GenerateProductBarcode(string groupId)
        {
            throw new NotImplementedException();
        }
    }
}
