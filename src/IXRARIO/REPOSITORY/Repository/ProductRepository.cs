/*
 * Stores and looks up products, resolving brand, group and supplier names through left joins so
 * products that lack any of them still appear. Look-ups by bar code or model no read the product
 * together with its row in central or branch stock. GetBySuplierBarcode turns one joined row into
 * a ProductInfo. New bar codes are built from the group's code through GlobalRepository.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ProductRepository : IProductRepository
    {
        /// <summary>
        /// Shared select for the listing and for GetBySuplierBarcode. The joined name columns come
        /// back NULL when the referenced brand, group or supplier row is missing.
        /// </summary>
        private const string ListSql = "SELECT p.*, b.BrandName, g.GroupName, s.Name AS SupplierName FROM ProductInfo p"
            + " LEFT JOIN BrandInfo b ON b.ID = p.BrandId LEFT JOIN GroupInfo g ON g.ID = p.GroupId LEFT JOIN SupplierInfo s ON s.ID = p.SupplierId";

        public DataTable GetDataTable(string search)
        {
            // An empty or null search makes @Search = '' true and returns every product. Otherwise
            // @Like wraps the untrimmed text, so "ab" matches any of the six columns containing
            // ab. Newest products come first.
            return DbGateway.GetDataTable(ListSql + " WHERE @Search = '' OR p.ProductName LIKE @Like OR p.BarCode LIKE @Like OR p.ModelNo LIKE @Like"
                + " OR b.BrandName LIKE @Like OR g.GroupName LIKE @Like OR s.Name LIKE @Like ORDER BY p.ID DESC",
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result Insert(ProductInfo provider)
        {
            // CreateBy and CreateDate are written as the caller sets them; nothing here fills them
            // in.
            return DbGateway.Execute("INSERT INTO ProductInfo (ProductName, BarCode, ModelNo, GroupId, BrandId, SupplierId, Discount, CPU, RPU, Photo, Status, CreateBy, CreateDate)"
                + " VALUES (@ProductName, @BarCode, @ModelNo, @GroupId, @BrandId, @SupplierId, @Discount, @CPU, @RPU, @Photo, @Status, @CreateBy, @CreateDate)",
                "@ProductName", provider.ProductName, "@BarCode", provider.BarCode, "@ModelNo", provider.ModelNo, "@GroupId", provider.GroupId,
                "@BrandId", provider.BrandId, "@SupplierId", provider.SupplierId, "@Discount", provider.Discount, "@CPU", provider.CPU,
                "@RPU", provider.RPU, "@Photo", provider.Photo, "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        /// <summary>
        /// Writes what the page's update sends; the photo stays as it was when no new one is given.
        /// </summary>
        public Result Update(ProductInfo provider)
        {
            // COALESCE keeps the stored photo only when Photo is null; an empty string replaces
            // it.
            return DbGateway.Execute("UPDATE ProductInfo SET ProductName = @ProductName, BarCode = @BarCode, ModelNo = @ModelNo, Photo = COALESCE(@Photo, Photo),"
                + " GroupId = @GroupId, BrandId = @BrandId, SupplierId = @SupplierId, Discount = @Discount, CPU = @CPU, RPU = @RPU,"
                + " Status = @Status, ModifyBy = @ModifyBy, ModifyDate = @ModifyDate WHERE ID = @Id",
                "@ProductName", provider.ProductName, "@BarCode", provider.BarCode, "@ModelNo", provider.ModelNo, "@Photo", provider.Photo,
                "@GroupId", provider.GroupId, "@BrandId", provider.BrandId, "@SupplierId", provider.SupplierId,
                "@Discount", provider.Discount, "@CPU", provider.CPU, "@RPU", provider.RPU, "@Status", provider.Status, "@ModifyBy", provider.ModifyBy,
                "@ModifyDate", provider.ModifyDate, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            return DbGateway.Execute("DELETE FROM ProductInfo WHERE ID = @Id", "@Id", id);
        }

        public DataTable GetProductByGroupId(string groupId)
        {
            // Group id "0" lists every product, otherwise only that group's products; the id is
            // passed as text.
            return DbGateway.GetDataTable("SELECT ID, ProductName FROM ProductInfo WHERE @GroupId = '0' OR GroupId = @GroupId ORDER BY ProductName", "@GroupId", groupId);
        }

        /// <summary>
        /// Shared select for the stock look-ups. The caller appends the join that names the stock
        /// table s, which supplies BalanceQty, CPU and RPU.
        /// </summary>
        private const string StockSql = "SELECT p.ID, p.ProductName, b.BrandName, g.GroupName, p.BarCode, p.ModelNo, s.BalanceQty, s.CPU, s.RPU"
            + " FROM ProductInfo p LEFT JOIN BrandInfo b ON b.ID = p.BrandId LEFT JOIN GroupInfo g ON g.ID = p.GroupId";

        /// <summary>The product with the barcode or model no, with its balance in central stock.</summary>
        public DataTable GetProductFromCentralStock(string key)
        {
            // The inner join drops products that have no central stock row, so such a product
            // gives an empty table. When the key is one product's bar code and another product's
            // model no, ORDER BY p.ID with LIMIT 1 keeps the lower id.
            return DbGateway.GetDataTable(StockSql + " JOIN CentralStock s ON s.ProductId = p.ID"
                + " WHERE p.BarCode = @Key OR p.ModelNo = @Key ORDER BY p.ID LIMIT 1", "@Key", key);
        }

        /// <summary>The product with the barcode or model no, with its balance in the branch's stock.</summary>
        public DataTable GetProductFromBranchStock(string branchId, string key)
        {
            // The branch condition sits in the join, so only that branch's stock row matches, and
            // a product the branch has no row for is not returned.
            return DbGateway.GetDataTable(StockSql + " JOIN BranchStock s ON s.ProductId = p.ID AND s.BranchId = @BranchId"
                + " WHERE p.BarCode = @Key OR p.ModelNo = @Key ORDER BY p.ID LIMIT 1", "@BranchId", branchId, "@Key", key);
        }

        /// <summary>The supplier's product with the barcode or model no, with its brand and group; null when there is none.</summary>
        public ProductInfo GetBySuplierBarcode(int supplierId, string key)
        {
            // Same key rule as the stock look-ups, limited to the supplier's products and keeping
            // the lowest matching id.
            DataTable dt = DbGateway.GetDataTable(ListSql + " WHERE p.SupplierId = @SupplierId AND (p.BarCode = @Key OR p.ModelNo = @Key) ORDER BY p.ID LIMIT 1",
                "@SupplierId", supplierId, "@Key", key);
            if (dt.Rows.Count == 0) return null;
            // The numeric columns must not be NULL, because Convert.ToDecimal and Convert.ToInt32
            // throw on DBNull. ToString on a DBNull text column gives an empty string.
            DataRow r = dt.Rows[0];
            // BrandId and GroupId are read twice: as decimals on the product and as ints on the
            // nested BrandInfo and GroupInfo.
            return new ProductInfo
            {
                ID = Convert.ToInt32(r["ID"]),
                ProductName = r["ProductName"].ToString(),
                BarCode = r["BarCode"].ToString(),
                ModelNo = r["ModelNo"].ToString(),
                Photo = r["Photo"].ToString(),
                GroupId = Convert.ToDecimal(r["GroupId"]),
                BrandId = Convert.ToDecimal(r["BrandId"]),
                SupplierId = Convert.ToDecimal(r["SupplierId"]),
                Discount = Convert.ToDecimal(r["Discount"]),
                CPU = Convert.ToDecimal(r["CPU"]),
                RPU = Convert.ToDecimal(r["RPU"]),
                Status = Convert.ToBoolean(r["Status"]),
                BrandInfo = new BrandInfo { ID = Convert.ToInt32(r["BrandId"]), BrandName = r["BrandName"].ToString() },
                GroupInfo = new GroupInfo { ID = Convert.ToInt32(r["GroupId"]), GroupName = r["GroupName"].ToString() }
            };
        }

        /// <summary>The next bar code of the group: its group code followed by a six-digit serial.</summary>
        public string GenerateProductBarcode(string groupId)
        {
            // Convert.ToString turns a missing group (null) into an empty string, which leaves the
            // bar code without a group prefix.
            string groupCode = Convert.ToString(DbGateway.GetValue("SELECT GroupCode FROM GroupInfo WHERE ID = @Id", "@Id", groupId));
            return new GlobalRepository().GenerateTextCode("ProductInfo", "BarCode", "6", groupCode);
        }
    }
}
