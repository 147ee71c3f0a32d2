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

        /// <summary>The supplier's product with the barcode or model no, its brand and group filled; null when none.</summary>
        public ProductInfo GetBySuplierBarcode(int supplierId, string key)
        {
            DataTable dt = DbGateway.GetDataTable("SELECT p.*, b.BrandName, g.GroupName FROM ProductInfo p LEFT JOIN BrandInfo b ON b.ID = p.BrandId"
                + " LEFT JOIN GroupInfo g ON g.ID = p.GroupId WHERE p.SupplierId = @SupplierId AND (p.BarCode = @Key OR p.ModelNo = @Key) ORDER BY p.ID LIMIT 1",
                "@SupplierId", supplierId, "@Key", key);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new ProductInfo
            {
                ID = Convert.ToInt32(r["ID"]), ProductName = r["ProductName"].ToString(), BarCode = r["BarCode"].ToString(), ModelNo = r["ModelNo"].ToString(),
                GroupId = Convert.ToDecimal(r["GroupId"]), BrandId = Convert.ToDecimal(r["BrandId"]), SupplierId = Convert.ToDecimal(r["SupplierId"]),
                CPU = Convert.ToDecimal(r["CPU"]), RPU = Convert.ToDecimal(r["RPU"]),
                BrandInfo = new BrandInfo { ID = Convert.ToInt32(r["BrandId"]), BrandName = r["BrandName"].ToString() },
                GroupInfo = new GroupInfo { ID = Convert.ToInt32(r["GroupId"]), GroupName = r["GroupName"].ToString() }
            };
        }

        public string GenerateProductBarcode(string groupId)
        {
            throw new NotImplementedException();
        }
    }
}
