using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class InstallmentRepository : IInstallmentRepository
    {
        public Result Insert(InstallmentMaster provider)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchWiseInstallment(string branchId, string search)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallDetailById(string id)
        {
            throw new NotImplementedException();
        }

        public Result InsertDetail(InstallmentDetail provider, bool closing, string reason)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallmentAlert(int days)
        {
            throw new NotImplementedException();
        }
    }
}
