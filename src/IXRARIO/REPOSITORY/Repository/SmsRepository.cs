using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SmsRepository : ISmsRepository
    {
        public DataTable GetSmsTemplate(string search)
        {
            throw new NotImplementedException();
        }

        public Result InsertSmsTemplate(SmsTemplate provider)
        {
            throw new NotImplementedException();
        }

        public Result UpdateSmsTemplate(SmsTemplate provider)
        {
            throw new NotImplementedException();
        }

        public Result DeleteSmsTemplate(int id)
        {
            throw new NotImplementedException();
        }
    }
}
