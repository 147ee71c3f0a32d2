using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.REPOSITORY.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class CompanyRepository : ICompanyRepository
    {
        public DataTable GetDataTable()
        {
            throw new NotImplementedException();
        }

        public CompanyProfile GetByID(int id)
        {
            throw new NotImplementedException();
        }

        public Result Insert(CompanyProfile provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(CompanyProfile provider)
        {
            throw new NotImplementedException();
        }
    }
}
