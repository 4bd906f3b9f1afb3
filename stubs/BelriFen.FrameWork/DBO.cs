// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: stored procedure
// and SQL text calls on MariaDB through MySqlConnector, with only the members that the project
// calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace BelriFen.FrameWork.DAService
{
    /// <summary>
    /// Base of the DBOs. Each call runs on the connection and transaction of dac.Scope when one is
    /// open, else on a connection opened and closed for the call.
    /// </summary>
    public class DBO
    {
        protected DataAccess dac;

        /// <summary>
        /// Calls the procedure with args and returns its rows as a List of the entity's type.
        /// </summary>
        public object GetAllBySP(string spName, object entity, Dictionary<string, object> args)
        {
            var outArgs = new Dictionary<string, object>();
            return GetAllBySP(spName, entity, args, ref outArgs);
        }

        /// <summary>
        /// Calls the procedure with args and outArgs and returns its rows as a List of the
        /// entity's type; OUT and INOUT parameters are written back into outArgs.
        /// </summary>
        public object GetAllBySP(string spName, object entity, Dictionary<string, object> args, ref Dictionary<string, object> outArgs)
        {
            var written = outArgs;
            return Run(spName, CommandType.StoredProcedure, command =>
            {
                MySqlCommandBuilder.DeriveParameters(command);
                var keys = new Dictionary<MySqlParameter, string>();
                foreach (MySqlParameter parameter in command.Parameters)
                    parameter.Value = DBNull.Value;
                foreach (var pair in args.Concat(written))
                {
                    var parameter = command.Parameters.Cast<MySqlParameter>().FirstOrDefault(p => SameName(p.ParameterName, pair.Key))
                        ?? throw new ArgumentException("Procedure " + spName + " has no parameter " + pair.Key);
                    parameter.Value = pair.Value ?? DBNull.Value;
                    keys[parameter] = pair.Key;
                }
                var rows = Read(command, entity.GetType());
                foreach (MySqlParameter parameter in command.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input)
                        continue;
                    string key;
                    if (!keys.TryGetValue(parameter, out key))
                        key = parameter.ParameterName.TrimStart('@');
                    written[key] = parameter.Value is DBNull ? null : parameter.Value;
                }
                return rows;
            });
        }

        /// <summary>
        /// Calls the procedure with the entity's properties of the same names and copies the
        /// first row's columns onto the entity.
        /// </summary>
        public void GetByField(string spName, object entity)
        {
            Run(spName, CommandType.StoredProcedure, command =>
            {
                MySqlCommandBuilder.DeriveParameters(command);
                foreach (MySqlParameter parameter in command.Parameters)
                {
                    var property = FindProperty(entity.GetType(), parameter.ParameterName.TrimStart('@'));
                    parameter.Value = property?.GetValue(entity) ?? DBNull.Value;
                }
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        Fill(reader, entity);
                }
                return entity;
            });
        }

        /// <summary>Runs one SQL statement with its @parameters and returns the rows affected.</summary>
        protected int ExecuteSql(string sql, Dictionary<string, object> parameters)
        {
            return Run(sql, CommandType.Text, command =>
            {
                AddParameters(command, parameters);
                return command.ExecuteNonQuery();
            });
        }

        /// <summary>Runs one SQL query with its @parameters and returns its rows as a List of entityType.</summary>
        protected IList GetAllBySql(string sql, Type entityType, Dictionary<string, object> parameters)
        {
            return Run(sql, CommandType.Text, command =>
            {
                AddParameters(command, parameters);
                return Read(command, entityType);
            });
        }

        private T Run<T>(string text, CommandType type, Func<MySqlCommand, T> work)
        {
            var scope = dac.Scope;
            var connection = scope != null ? scope.Connection : new MySqlConnection(dac.ConnectionString);
            try
            {
                if (scope == null)
                    connection.Open();
                using (var command = new MySqlCommand(text, connection, scope?.Transaction) { CommandType = type })
                    return work(command);
            }
            finally
            {
                if (scope == null)
                    connection.Dispose();
            }
        }

        private static void AddParameters(MySqlCommand command, Dictionary<string, object> parameters)
        {
            foreach (var pair in parameters)
                command.Parameters.AddWithValue(pair.Key, pair.Value ?? DBNull.Value);
        }

        private static IList Read(MySqlCommand command, Type entityType)
        {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var item = Activator.CreateInstance(entityType);
                    Fill(reader, item);
                    list.Add(item);
                }
            }
            return list;
        }

        private static void Fill(IDataRecord record, object item)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                var property = FindProperty(item.GetType(), record.GetName(i));
                if (property == null || !property.CanWrite || record.IsDBNull(i))
                    continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                var value = record.GetValue(i);
                property.SetValue(item, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            return type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static bool SameName(string parameterName, string key)
        {
            return string.Equals(parameterName.TrimStart('@'), key.TrimStart('@'), StringComparison.OrdinalIgnoreCase);
        }
    }
}
