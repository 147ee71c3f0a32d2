/*
 * Branch data access: search or list branches as tables, load one BranchProfile by id, and insert
 * or update. There is no delete.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IBranchRepository
    {
        DataTable GetDataTable(string search);
        DataTable GetBranchList(string userBranchId);
        BranchProfile GetByID(int id);
        Result Insert(BranchProfile provider);
        Result Update(BranchProfile provider);
    }
}
