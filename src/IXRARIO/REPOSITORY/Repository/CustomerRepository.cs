using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class CustomerRepository : ICustomerRepository
    {
        public CustomerInfo GetByMobileNo(string mobile)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataTable(string search)
        {
            throw new NotImplementedException();
        }

        public Result Insert(CustomerInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(CustomerInfo provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
