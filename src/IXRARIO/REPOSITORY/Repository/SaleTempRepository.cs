using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SaleTempRepository : ISaleTempRepository
    {
        public Result DeleteByUserId(string branchId, string userId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataTable(string branchId, string userId)
        {
            throw new NotImplementedException();
        }

        public Result Insert(SaleTemp provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
