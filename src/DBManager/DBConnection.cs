namespace DBManager
{
    /// <summary>
    /// The pages set Cnn to the site's folder, then read it back as the connection string.
    /// </summary>
    public static class DBConnection
    {
        /// <summary>
        /// The site's folder, as last set through Cnn.
        /// </summary>
        public static string SiteFolder { get; private set; }

        /// <summary>
        /// Set: the site's folder. Get: the connection string of the site's web.config.
        /// </summary>
        public static string Cnn
        {
            get { return ConnectionManager.DbSetting.SqlDbSetting.SqlSupport.ConnectionString; }
            set { SiteFolder = value; }
        }
    }
}
