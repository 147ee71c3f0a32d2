/*
 * Keeps BranchProfile rows. Searches and lists come back as DataTables, and single rows are mapped
 * into a BranchProfile. On insert the branch code is given in two steps: the row first gets a
 * placeholder code, then the code is rewritten from the ID the database assigned. Both steps run
 * inside one DbGateway.Run callback on the same db.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class BranchRepository : IBranchRepository
    {
        public DataTable GetDataTable(string search)
        {
            // When search is null or empty, @Search is '' and every row matches. Otherwise each
            // listed column is matched with %search%; for example, "dha" finds "Dhaka Main".
            return DbGateway.GetDataTable("SELECT * FROM BranchProfile WHERE @Search = '' OR BranchName LIKE @Like OR BranchCode LIKE @Like"
                + " OR ContactNo LIKE @Like OR Address LIKE @Like ORDER BY ID", "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public DataTable GetBranchList(string userBranchId)
        {
            // Lists the active branches (Status = 1) other than the given one, sorted by name.
            return DbGateway.GetDataTable("SELECT * FROM BranchProfile WHERE ID <> @BranchId AND Status = 1 ORDER BY BranchName",
                "@BranchId", userBranchId);
        }

        public BranchProfile GetByID(int id)
        {
            DataTable dt = DbGateway.GetDataTable("SELECT * FROM BranchProfile WHERE ID = @Id", "@Id", id);
            // Returns null when no row has the ID. Callers must check for it.
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new BranchProfile
            {
                ID = Convert.ToInt32(r["ID"]),
                BranchName = r["BranchName"].ToString(),
                BranchCode = r["BranchCode"].ToString(),
                Email = r["Email"].ToString(),
                ContactNo = r["ContactNo"].ToString(),
                Address = r["Address"].ToString(),
                OpeningDate = r["OpeningDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["OpeningDate"]),
                Status = Convert.ToBoolean(r["Status"]),
                CreateBy = r["CreateBy"].ToString(),
                CreateDate = r["CreateDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["CreateDate"])
            };
        }

        /// <summary>The page gives no code: a new branch is coded "BR" + its ID.</summary>
        public Result Insert(BranchProfile provider)
        {
            return DbGateway.Run(db =>
            {
                // The real code needs the new ID, so the row is inserted with 20 hex characters
                // from a fresh Guid as a placeholder. InsertId then returns the generated ID.
                long id = db.InsertId("INSERT INTO BranchProfile (BranchName, BranchCode, Email, ContactNo, Address, OpeningDate, Status, CreateBy, CreateDate)"
                    + " VALUES (@BranchName, @BranchCode, @Email, @ContactNo, @Address, @OpeningDate, @Status, @CreateBy, @CreateDate)",
                    "@BranchName", provider.BranchName, "@BranchCode", Guid.NewGuid().ToString("N").Substring(0, 20), "@Email", provider.Email,
                    "@ContactNo", provider.ContactNo, "@Address", provider.Address, "@OpeningDate", provider.OpeningDate,
                    "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
                // Pads the ID to three digits behind "BR", so ID 7 becomes BR007. The same db is
                // used, so this runs right after the insert.
                db.Exec("UPDATE BranchProfile SET BranchCode = CONCAT('BR', LPAD(ID, 3, '0')) WHERE ID = @Id", "@Id", id);
            });
        }

        /// <summary>The code stays as it is (the page sends none).</summary>
        public Result Update(BranchProfile provider)
        {
            // CreateBy and CreateDate are not written, so they keep their values from the insert.
            return DbGateway.Execute("UPDATE BranchProfile SET BranchName = @BranchName, Email = @Email, ContactNo = @ContactNo,"
                + " Address = @Address, OpeningDate = @OpeningDate, Status = @Status WHERE ID = @Id",
                "@BranchName", provider.BranchName, "@Email", provider.Email, "@ContactNo", provider.ContactNo,
                "@Address", provider.Address, "@OpeningDate", provider.OpeningDate, "@Status", provider.Status, "@Id", provider.ID);
        }
    }
}
