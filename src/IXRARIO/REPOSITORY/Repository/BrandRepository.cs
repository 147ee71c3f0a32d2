using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class BrandRepository : IBrandRepository
    {
        public DataTable GetDataTable(string search)
        {
            throw new NotImplementedException();
        }

        public Result Insert(BrandInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(BrandInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
