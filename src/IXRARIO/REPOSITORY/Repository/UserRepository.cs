/*
 * Reads and writes UserInfo rows. The search and branch lists return the SelectSql columns with
 * the branch name joined in. The lookups by ID and by login read every column and map the first
 * row through ToModel. GetByLogin compares Password for equality with the value passed in. So
 * Insert, UpdatePassword and the login page must all put the password in the same form.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class UserRepository : IUserRepository
    {
        /// <summary>
        /// Password is not among these columns, so list tables never carry it. The LEFT JOIN keeps
        /// users whose BranchId has no BranchProfile row, with a null BranchName.
        /// </summary>
        private const string SelectSql = "SELECT u.ID, u.Name, u.UserId, u.BranchId, b.BranchName, u.Mobile, u.Email, u.Status, u.CreateBy, u.CreateDate"
            + " FROM UserInfo u LEFT JOIN BranchProfile b ON b.ID = u.BranchId";

        public DataTable GetDataTable(string search)
        {
            // A null or empty search returns every user. Otherwise it is a substring match on
            // name, login id, mobile or branch name.
            return DbGateway.GetDataTable(SelectSql
                + " WHERE @Search = '' OR u.Name LIKE @Like OR u.UserId LIKE @Like OR u.Mobile LIKE @Like OR b.BranchName LIKE @Like ORDER BY u.ID",
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public DataTable GetByBranchId(string branchId)
        {
            // Sorted by login id rather than row ID.
            return DbGateway.GetDataTable(SelectSql + " WHERE u.BranchId = @BranchId ORDER BY u.UserId", "@BranchId", branchId);
        }

        public UserInfo GetByID(int id)
        {
            // Yields null when no row has this ID.
            return ToModel(DbGateway.GetDataTable("SELECT * FROM UserInfo WHERE ID = @Id", "@Id", id));
        }

        public UserInfo GetByLogin(string userId, string password)
        {
            // Both values are compared exactly as given, with no trimming or encoding here. No
            // match yields null.
            return ToModel(DbGateway.GetDataTable("SELECT * FROM UserInfo WHERE UserId = @UserId AND Password = @Password",
                "@UserId", userId, "@Password", password));
        }

        public Result Insert(UserInfo provider)
        {
            return DbGateway.Execute("INSERT INTO UserInfo (Name, UserId, Password, BranchId, Mobile, Email, Status, CreateBy, CreateDate)"
                + " VALUES (@Name, @UserId, @Password, @BranchId, @Mobile, @Email, @Status, @CreateBy, @CreateDate)",
                "@Name", provider.Name, "@UserId", provider.UserId, "@Password", provider.Password, "@BranchId", provider.BranchId,
                "@Mobile", provider.Mobile, "@Email", provider.Email, "@Status", provider.Status, "@CreateBy", provider.CreateBy,
                "@CreateDate", provider.CreateDate);
        }

        /// <summary>The user id stays as it is (the page sends none).</summary>
        public Result Update(UserInfo provider)
        {
            // Password is not touched either; UpdatePassword changes it on its own.
            return DbGateway.Execute("UPDATE UserInfo SET Name = @Name, BranchId = @BranchId, Mobile = @Mobile,"
                + " Email = @Email, Status = @Status WHERE ID = @Id",
                "@Name", provider.Name, "@BranchId", provider.BranchId, "@Mobile", provider.Mobile,
                "@Email", provider.Email, "@Status", provider.Status, "@Id", provider.ID);
        }

        public Result UpdatePassword(UserInfo provider)
        {
            return DbGateway.Execute("UPDATE UserInfo SET Password = @Password WHERE ID = @Id",
                "@Password", provider.Password, "@Id", provider.ID);
        }

        private static UserInfo ToModel(DataTable dt)
        {
            // An empty result maps to null, which callers test. When several rows match, only the
            // first is used.
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // Text columns holding DBNull become empty strings through ToString. ID, BranchId and
            // Status must be non-null, because Convert throws on DBNull. Only CreateDate falls
            // back, to DateTime.MinValue.
            return new UserInfo
            {
                ID = Convert.ToInt32(r["ID"]),
                Name = r["Name"].ToString(),
                UserId = r["UserId"].ToString(),
                Password = r["Password"].ToString(),
                BranchId = Convert.ToInt32(r["BranchId"]),
                Mobile = r["Mobile"].ToString(),
                Email = r["Email"].ToString(),
                Status = Convert.ToBoolean(r["Status"]),
                CreateBy = r["CreateBy"].ToString(),
                CreateDate = r["CreateDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["CreateDate"])
            };
        }
    }
}
