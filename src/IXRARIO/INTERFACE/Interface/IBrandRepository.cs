/*
 * Brand data access: search as a table, plus insert, update and delete-by-id writes that report
 * through Result.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IBrandRepository
    {
        DataTable GetDataTable(string search);
        Result Insert(BrandInfo provider);
        Result Update(BrandInfo provider);
        Result Delete(int id);
    }
}
