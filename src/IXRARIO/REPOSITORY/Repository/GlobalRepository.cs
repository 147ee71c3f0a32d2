using System;
using System.Security.Cryptography;
using System.Text;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.REPOSITORY.Repository
{
    public class GlobalRepository
    {
        public const string SUPERADMIN_USER = "SuperAdmin";
        public const string ADMIN_USER = "Admin";

        /// <summary>One-way: the stored form of a password (SHA-256, Base64).</summary>
        public static string Encrypt(string text)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        /// <summary>
        /// The next code of a table's column: prefix + serial zero-padded to length,
        /// the serial one past the highest code that starts with the prefix.
        /// </summary>
        public string GenerateTextCode(string table, string column, string length, string prefix)
        {
            return NextTextCode(DbGateway.GetValue, table, column, int.Parse(length), prefix);
        }

        /// <summary>
        /// The same, read through the given query: inside a transaction (db.Value) the rows it reads
        /// stay locked until the transaction ends, so two saves cannot take one code.
        /// </summary>
        internal static string NextTextCode(Func<string, object[], object> value, string table, string column, int size, string prefix)
        {
            // table and column are the caller's own names, never user input
            var last = value("SELECT MAX(CAST(SUBSTRING(`" + column + "`, @Start) AS UNSIGNED)) FROM `" + table
                + "` WHERE `" + column + "` LIKE @Prefix AND CHAR_LENGTH(`" + column + "`) = @Len FOR UPDATE",
                new object[] { "@Start", prefix.Length + 1, "@Prefix", prefix + "%", "@Len", prefix.Length + size });
            long next = (last == null ? 0 : Convert.ToInt64(last)) + 1;
            return prefix + next.ToString().PadLeft(size, '0');
        }
    }
}
