using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ApiRepository : IApiRepository
    {
        public DataTable GetAll()
        {
            throw new NotImplementedException();
        }

        public Result Insert(ApiConfigaration provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(ApiConfigaration provider)
        {
            throw new NotImplementedException();
        }

        public Result Delete(int id)
        {
            throw new NotImplementedException();
        }
    }
}
