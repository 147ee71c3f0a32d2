/*
 * Installment plans: create a plan, list a branch's plans, read one plan's payments, record a
 * payment with a closing flag and reason, and fetch alerts for a day count.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IInstallmentRepository
    {
        Result Insert(InstallmentMaster provider);
        DataTable GetBranchWiseInstallment(string branchId, string search);
        DataTable GetInstallDetailById(string id);
        Result InsertDetail(InstallmentDetail provider, bool closing, string reason);
        DataTable GetInstallmentAlert(int days);
    }
}
