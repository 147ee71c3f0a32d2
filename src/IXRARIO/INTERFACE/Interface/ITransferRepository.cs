/*
 * Branch transfer chalans: insert, list a branch's pending ones and their lines, remove one line,
 * and receive or decline with the acting user.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ITransferRepository
    {
        Result Insert(Transfer provider);
        DataTable GetPendingList(string branchId);
        DataTable GetDetailById(string id);
        Result DeleteTransferDetail(int detailId);
        Result ReceivedChalan(int id, string userId);
        Result DeclineChalan(int id, string userId);
    }
}
