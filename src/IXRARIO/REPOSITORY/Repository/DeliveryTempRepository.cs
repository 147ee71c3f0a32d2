using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class DeliveryTempRepository : IDeliveryTempRepository
    {
        public Result DeleteByUserId(string userId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataTable(string userId)
        {
            throw new NotImplementedException();
        }

        public Result Insert(DeliveryTemp provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
