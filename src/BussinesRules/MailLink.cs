using System.Data;
using System.Data.SqlClient;

namespace BussinesRules
{
    /// <summary>
    /// Runs the SQL of a mailed link for its mail (@m) and code (@cml), both as parameters.
    /// </summary>
    static class MailLink
    {
        /// <summary>
        /// The rows the SQL gives, or null when it gives none.
        /// </summary>
        public static DataTable Run(string sql, string m, string cml)
        {
            DataTable table = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, ConnectionManager.DbSetting.SqlDbSetting.SqlSupport.ConnectionString))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@m", m);
                adapter.SelectCommand.Parameters.AddWithValue("@cml", cml);
                adapter.Fill(table);
            }
            return table.Rows.Count == 0 ? null : table;
        }
    }
}
