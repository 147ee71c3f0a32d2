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
            throw new NotImplementedException();
        }

        public DataTable GetDataTable(string userId, string branchId)
        {
            throw new NotImplementedException();
        }

        public Result Insert(TransferTemp provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
