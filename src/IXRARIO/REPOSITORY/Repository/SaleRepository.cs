using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SaleRepository : ISaleRepository
    {
        public Result Insert(Sale provider, ref string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetByInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCreditSaleByInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public Result DeleteByInvoice(string invoice, string userId)
        {
            throw new NotImplementedException();
        }
    }
}
