/*
 * Logs the SQL text of Entity Framework commands at debug level just before they run, for both
 * non-query and reader executions, and then lets the base interceptor continue. Logging happens
 * only when the DatabaseLogQueries config flag is on.
 */
using log4net;
using MCore.Utils;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;

namespace MyParts.Model {
    public class EfLogInterceptor : DbCommandInterceptor {

        private static readonly ILog Log = LogManager.GetLogger(typeof(EfLogInterceptor));

        private bool logSQL;

        public EfLogInterceptor() {
            // The flag is read once in the constructor and defaults to false, so a config change
            // only affects interceptors created after it.
            logSQL = ConfigUtil.GetBoolConfigParameter("DatabaseLogQueries", false);
        }

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) {
            if (logSQL) {
                Log.Debug(command.CommandText);
            }
            base.NonQueryExecuting(command, interceptionContext);
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) {
            if (logSQL) {
                Log.Debug(command.CommandText);
            }
            base.ReaderExecuting(command, interceptionContext);
        }
    }
}
