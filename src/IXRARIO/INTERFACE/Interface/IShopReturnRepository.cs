/*
 * Branch return chalans: insert, list pending ones and their lines, receive or decline with the
 * acting user, or remove a single line.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IShopReturnRepository
    {
        Result Insert(ShopReturn provider);
        DataTable GetPendingList();
        DataTable GetDetailById(string id);
        Result ReceivedChalan(int id, string userId);
        Result DeclineChalan(int id, string userId);
        Result DeleteFromDetail(int detailId);
    }
}
