using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SupplierRepository : ISupplierRepository
    {
        public DataTable GetDataTable(string search)
        {
            throw new NotImplementedException();
        }

        public Result Insert(SupplierInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(SupplierInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
