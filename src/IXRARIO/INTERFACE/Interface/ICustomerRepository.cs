/*
 * Customer data access: look up one CustomerInfo by mobile number, search as a table, and insert,
 * update or delete.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ICustomerRepository
    {
        CustomerInfo GetByMobileNo(string mobile);
        DataTable GetDataTable(string search);
        Result Insert(CustomerInfo provider);
        Result Update(CustomerInfo provider);
        Result Delete(int id);
    }
}
