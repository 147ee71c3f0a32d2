/*
 * User accounts: search, list by branch, load by id, insert, update, change the password, and find
 * the UserInfo that matches a login id and password.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IUserRepository
    {
        DataTable GetDataTable(string search);
        DataTable GetByBranchId(string branchId);
        UserInfo GetByID(int id);
        Result Insert(UserInfo provider);
        Result Update(UserInfo provider);
        Result UpdatePassword(UserInfo provider);
        UserInfo GetByLogin(string userId, string password);
    }
}
