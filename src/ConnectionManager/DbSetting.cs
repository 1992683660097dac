using System.Configuration;

namespace ConnectionManager
{
    /// <summary>
    /// The site's database settings, read from web.config.
    /// </summary>
    public static class DbSetting
    {
        public static class SqlDbSetting
        {
            public static class SqlSupport
            {
                /// <summary>
                /// The one connection string of the site, named "cnn" in web.config.
                /// </summary>
                public static string ConnectionString
                {
                    get { return ConfigurationManager.ConnectionStrings["cnn"].ConnectionString; }
                }
            }
        }
    }
}
