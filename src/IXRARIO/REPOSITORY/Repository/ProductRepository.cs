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

        public DataTable GetProductFromCentralStock(string key)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProductFromBranchStock(string branchId, string key)
        {
            throw new NotImplementedException();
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
