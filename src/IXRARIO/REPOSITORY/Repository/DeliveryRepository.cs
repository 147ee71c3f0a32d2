using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class DeliveryRepository : IDeliveryRepository
    {
        public Result Insert(Delivery provider)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchPendingDChalan(string branchId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDetailById(string id)
        {
            throw new NotImplementedException();
        }

        public Result ReceivedChalan(int id, string userId)
        {
            throw new NotImplementedException();
        }

        public Result DeclineChalan(int id)
        {
            throw new NotImplementedException();
        }

        public Result DeleteFromDetail(int detailId)
        {
            throw new NotImplementedException();
        }
    }
}
