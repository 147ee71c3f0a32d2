/*
 * Delivery chalan steps: insert a delivery, list a branch's pending chalans and their lines, then
 * receive or decline a chalan, or remove single lines.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IDeliveryRepository
    {
        Result Insert(Delivery provider);
        DataTable GetBranchPendingDChalan(string branchId);
        DataTable GetDetailById(string id);
        Result ReceivedChalan(int id, string userId);
        Result DeclineChalan(int id);
        Result DeleteFromDetail(int detailId);
    }
}
