using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class EnquiryRepository : IEnquiryRepository
    {
        public DataTable GetExecutives()
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataTable(string search, string startDate, string endDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetEnquirySpeech(string enquiryId)
        {
            throw new NotImplementedException();
        }

        public Result Insert(EnquiryRegister provider)
        {
            throw new NotImplementedException();
        }

        public Result Update(EnquiryRegister provider)
        {
            throw new NotImplementedException();
        }
    }
}
