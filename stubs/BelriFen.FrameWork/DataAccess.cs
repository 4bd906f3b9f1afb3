// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: data access over
// MariaDB through MySqlConnector, with only the members that the project calls.
using System.Configuration;

namespace BelriFen.FrameWork.DAService
{
    /// <summary>
    /// Names the database (the connectionStrings entry "Obrenix" of the application's config file)
    /// and holds the scope open on it.
    /// </summary>
    public class DataAccess
    {
        public DataAccess()
        {
            ConnectionString = ConfigurationManager.ConnectionStrings["Obrenix"].ConnectionString;
        }

        public string ConnectionString { get; }

        /// <summary>The CommonScope open on this DataAccess, or null.</summary>
        public CommonScope Scope { get; internal set; }
    }
}
