/*
 * Keeps CompanyProfile rows. GetByID maps a row onto a CompanyProfile by hand, and Insert and
 * Update write the same eight profile columns. Each call is a single DbGateway statement. No state
 * is kept in the class.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.REPOSITORY.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class CompanyRepository : ICompanyRepository
    {
        public DataTable GetDataTable()
        {
            return DbGateway.GetDataTable("SELECT * FROM CompanyProfile ORDER BY ID");
        }

        /// <summary>The company; an empty one when there is none, so that reports still print.</summary>
        public CompanyProfile GetByID(int id)
        {
            // The profile is created before the query so that the no-row case can hand back an
            // object with default values instead of null.
            var provider = new CompanyProfile();
            DataTable dt = DbGateway.GetDataTable("SELECT * FROM CompanyProfile WHERE ID = @Id", "@Id", id);
            // A missing row returns an empty profile: ID 0, all strings null and the default date.
            // It never returns null.
            if (dt.Rows.Count == 0) return provider;
            DataRow r = dt.Rows[0];
            provider.ID = Convert.ToInt32(r["ID"]);
            // A NULL text column becomes "" through DBNull.ToString(), so the mapped strings are
            // never null once a row is found.
            provider.Name = r["Name"].ToString();
            provider.TradeLicense = r["TradeLicense"].ToString();
            provider.Mobile = r["Mobile"].ToString();
            provider.Email = r["Email"].ToString();
            provider.Slogan = r["Slogan"].ToString();
            provider.Address = r["Address"].ToString();
            provider.Website = r["Website"].ToString();
            // A NULL OpeningDate maps to DateTime.MinValue.
            provider.OpeningDate = r["OpeningDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["OpeningDate"]);
            return provider;
        }

        public Result Insert(CompanyProfile provider)
        {
            return DbGateway.Execute("INSERT INTO CompanyProfile (Name, TradeLicense, Mobile, Email, Slogan, Address, Website, OpeningDate)"
                + " VALUES (@Name, @TradeLicense, @Mobile, @Email, @Slogan, @Address, @Website, @OpeningDate)",
                "@Name", provider.Name, "@TradeLicense", provider.TradeLicense, "@Mobile", provider.Mobile, "@Email", provider.Email,
                "@Slogan", provider.Slogan, "@Address", provider.Address, "@Website", provider.Website, "@OpeningDate", provider.OpeningDate);
        }

        public Result Update(CompanyProfile provider)
        {
            // Every profile column is overwritten from the provider. A field left null in the
            // object is written as-is, matched by ID.
            return DbGateway.Execute("UPDATE CompanyProfile SET Name = @Name, TradeLicense = @TradeLicense, Mobile = @Mobile, Email = @Email,"
                + " Slogan = @Slogan, Address = @Address, Website = @Website, OpeningDate = @OpeningDate WHERE ID = @Id",
                "@Name", provider.Name, "@TradeLicense", provider.TradeLicense, "@Mobile", provider.Mobile, "@Email", provider.Email,
                "@Slogan", provider.Slogan, "@Address", provider.Address, "@Website", provider.Website, "@OpeningDate", provider.OpeningDate,
                "@Id", provider.ID);
        }
    }
}
