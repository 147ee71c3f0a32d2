/*
 * Menu access: menu rows under a parent for a user, a string value for a user id, and saving a
 * MenuPermission.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IMenuUrlRepository
    {
        DataTable GetByParentID(string parentId, string userId);
        string GetStringValue(int userId);
        Result InsertOrUpdate(MenuPermission provider);
    }
}
