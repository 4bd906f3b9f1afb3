// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: a transaction on
// one MariaDB connection, with only the members that the project calls.
using System;
using MySqlConnector;

namespace BelriFen.FrameWork.DAService
{
    /// <summary>
    /// Opens a connection and a transaction for its DataAccess. What is not completed is rolled
    /// back when the scope is disposed.
    /// </summary>
    public class CommonScope : IDisposable
    {
        private readonly DataAccess dac;
        private bool completed;

        public CommonScope(DataAccess dac)
        {
            this.dac = dac;
            Connection = new MySqlConnection(dac.ConnectionString);
            Connection.Open();
            Transaction = Connection.BeginTransaction();
            dac.Scope = this;
        }

        internal MySqlConnection Connection { get; }

        internal MySqlTransaction Transaction { get; }

        public void Complete()
        {
            Transaction.Commit();
            completed = true;
        }

        public void Dispose()
        {
            try
            {
                if (!completed)
                    Transaction.Rollback();
            }
            finally
            {
                Connection.Dispose();
                dac.Scope = null;
            }
        }
    }
}
