/*
 * Supplier data access: search as a table, plus insert, update and delete-by-id returning Result.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ISupplierRepository
    {
        DataTable GetDataTable(string search);
        Result Insert(SupplierInfo provider);
        Result Update(SupplierInfo provider);
        Result Delete(int id);
    }
}
