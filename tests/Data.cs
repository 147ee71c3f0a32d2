/*
 * Writes test fixtures and runs checks directly against the site's MySQL database, opening a new
 * connection for every call. Exec and Scalar both go through Run, which binds the trailing
 * arguments as alternating name/value pairs. The insert helpers build on Exec and narrow the id
 * MySQL assigned to int. Product inserts its group, its brand and, unless one is given, its
 * supplier first, so that the ids it references exist.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using MySqlConnector;

namespace IXRARIO.Tests
{
    /// <summary>Records that a test needs before it starts, written straight into the site's database.</summary>
    public static class Data
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=ixrario;User ID=ixrario;Password=ixrario;Convert Zero Datetime=True";

        /// <summary>Runs a statement; returns the id an insert made.</summary>
        public static long Exec(string sql, params object[] args)
        {
            // LastInsertedId is the auto-increment id of the row this command inserted, and it is
            // what the insert helpers return.
            return Run(sql, args, cmd => { cmd.ExecuteNonQuery(); return cmd.LastInsertedId; });
        }

        /// <summary>A value read straight from the site's database, to check what a page wrote.</summary>
        public static object Scalar(string sql, params object[] args)
        {
            // DBNull is turned into null, so callers can use Assert.Null both for a NULL column
            // and for a query with no row, where ExecuteScalar already gives null.
            return Run(sql, args, cmd => { var v = cmd.ExecuteScalar(); return v == DBNull.Value ? null : v; });
        }

        private static T Run<T>(string sql, object[] args, Func<MySqlCommand, T> work)
        {
            using (var conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                var cmd = new MySqlCommand(sql, conn);
                // Arguments are read as pairs, so an odd trailing argument is ignored. With three
                // arguments, i=0 binds the first pair, and at i=2 the test 3<3 fails.
                for (int i = 0; i + 1 < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
                return work(cmd);
            }
        }

        public static int Branch(string name = null)
        {
            name = name ?? Site.Unique("Branch");
            // A Guid in "N" format is 32 hex digits, and its first 16 make a branch code that is
            // unique enough for tests that run together.
            return (int)Exec("INSERT INTO BranchProfile (BranchName, BranchCode, OpeningDate, Status, CreateDate) VALUES (@N, @C, NOW(), 1, NOW())",
                "@N", name, "@C", Guid.NewGuid().ToString("N").Substring(0, 16));
        }

        /// <summary>A user of the branch, with the password stored as the site stores it.</summary>
        public static int User(string userId, string password, int branchId)
        {
            // The stored form is SHA-256 of the UTF-8 bytes, then Base64, then URL-encoding, so
            // characters such as '+', '/' and '=' become percent escapes. Sign-in works only if
            // this matches what the site compares against.
            string stored;
            using (var sha = SHA256.Create())
                stored = HttpUtility.UrlEncode(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password))));
            // The user's name is the user id plus " Name", which the password tests check in the
            // form.
            return (int)Exec("INSERT INTO UserInfo (Name, UserId, Password, BranchId, Status, CreateDate) VALUES (@N, @U, @P, @B, 1, NOW())",
                "@N", userId + " Name", "@U", userId, "@P", stored, "@B", branchId);
        }

        public static int Product(string name, decimal cpu, decimal rpu, int supplierId = 0, string barcode = null, string model = null)
        {
            // The group and brand names derive from the product name, and the ReportTests expect
            // the supplier name in the same form.
            long group = Exec("INSERT INTO GroupInfo (GroupName, GroupCode, Status, CreateDate) VALUES (@N, 'G', 1, NOW())", "@N", name + " Group");
            long brand = Exec("INSERT INTO BrandInfo (BrandName, Status, CreateDate) VALUES (@N, 1, NOW())", "@N", name + " Brand");
            if (supplierId == 0)
                supplierId = (int)Exec("INSERT INTO SupplierInfo (Name, Status, CreateDate) VALUES (@N, 1, NOW())", "@N", name + " Supplier");
            return (int)Exec("INSERT INTO ProductInfo (ProductName, BarCode, ModelNo, GroupId, BrandId, SupplierId, CPU, RPU, Status, CreateDate)"
                + " VALUES (@N, @B, @M, @G, @Br, @S, @C, @R, 1, NOW())",
                "@N", name, "@B", barcode ?? name + "-BC", "@M", model ?? name + "-M", "@G", group, "@Br", brand, "@S", supplierId, "@C", cpu, "@R", rpu);
        }

        public static int Customer(string name, string mobile)
        {
            return (int)Exec("INSERT INTO CustomerInfo (Name, Mobile, Status, CreateDate) VALUES (@N, @M, 1, NOW())", "@N", name, "@M", mobile);
        }

        public static void CentralStock(int productId, int qty, decimal cpu, decimal rpu)
        {
            // On a repeat call for the same product, only BalanceQty is set. The quantity replaces
            // the old one instead of adding to it, and the CPU and RPU of the first row are kept.
            Exec("INSERT INTO CentralStock (ProductId, BalanceQty, CPU, RPU, LastUpdate) VALUES (@P, @Q, @C, @R, NOW())"
                + " ON DUPLICATE KEY UPDATE BalanceQty = @Q", "@P", productId, "@Q", qty, "@C", cpu, "@R", rpu);
        }

        public static void BranchStock(int branchId, int productId, int qty, decimal cpu, decimal rpu)
        {
            // Same upsert as CentralStock, keyed by branch and product.
            Exec("INSERT INTO BranchStock (BranchId, ProductId, BalanceQty, CPU, RPU, LastUpdate) VALUES (@B, @P, @Q, @C, @R, NOW())"
                + " ON DUPLICATE KEY UPDATE BalanceQty = @Q", "@B", branchId, "@P", productId, "@Q", qty, "@C", cpu, "@R", rpu);
        }
    }
}
