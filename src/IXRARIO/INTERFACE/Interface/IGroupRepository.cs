/*
 * Product group data access: search as a table, plus insert, update and delete-by-id returning
 * Result.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IGroupRepository
    {
        DataTable GetDataTable(string search);
        Result Insert(GroupInfo provider);
        Result Update(GroupInfo provider);
        Result Delete(int id);
    }
}
