using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace ConnectionManager
{
    /// <summary>
    /// Runs SQL text and stored procedures against one connection string. A procedure's
    /// parameters are the properties of an anonymous object, each named as the parameter.
    /// </summary>
    public class SQLDB
    {
        private readonly string connectionString;

        public SQLDB(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Runs the SQL text and returns every result set it gives.
        /// </summary>
        public DataSet runsqltxt(string sql)
        {
            DataSet ds = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionString))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Runs the procedure and returns its first result set, or null when that has no row.
        /// </summary>
        public DataTable runsqlread(string proc, object parameters)
        {
            DataSet ds = runsqlsave(proc, parameters);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            return ds.Tables[0];
        }

        /// <summary>
        /// Runs the procedure and returns every result set it gives.
        /// </summary>
        public DataSet runsqlsave(string proc, object parameters)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cnn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(proc, cnn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                foreach (PropertyInfo property in parameters.GetType().GetProperties())
                {
                    cmd.Parameters.AddWithValue("@" + property.Name, property.GetValue(parameters, null) ?? DBNull.Value);
                }
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Adds a row to the named log table and returns the identity it was given.
        /// </summary>
        public long GetIdentity(string table)
        {
            DataSet ds = runsqltxt("INSERT INTO [" + table + "] DEFAULT VALUES; SELECT SCOPE_IDENTITY()");
            return Convert.ToInt64(ds.Tables[0].Rows[0][0]);
        }
    }
}
