using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ComplainRepository : IComplainRepository
    {
        public DataTable GetDataTable(string search, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public Result Insert(ComplainRegister provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(ComplainRegister provider)
        {
            throw new NotImplementedException();
        }
    }
}
