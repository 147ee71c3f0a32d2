using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class TransferRepository : ITransferRepository
    {
        public Result Insert(Transfer provider)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPendingList(string branchId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDetailById(string id)
        {
            throw new NotImplementedException();
        }

        public Result DeleteTransferDetail(int detailId)
        {
            throw new NotImplementedException();
        }

        public Result ReceivedChalan(int id, string userId)
        {
            throw new NotImplementedException();
        }

        public Result DeclineChalan(int id, string userId)
        {
            throw new NotImplementedException();
        }
    }
}
