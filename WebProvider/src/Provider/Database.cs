using System.Data;
using System.Data.Common;

namespace Provider
{
	/// <summary>
	/// 按数据库类型执行SQL语句，每次调用打开并关闭一个连接。参数值依次绑定到 @p0、@p1……
	/// </summary>
	public class Database
	{
		private readonly DbProviderFactory factory;
		private readonly string connectionString;

		public Database(DbProviderFactory factory, string connectionString)
		{
			this.factory = factory;
			this.connectionString = connectionString;
		}

		public void Execute(string Sql, params object[] Values)
		{
			// Each call opens its own connection, and using closes it even when the command
			// throws.
			using (DbConnection cnn = Open())
			using (DbCommand cmd = Command(cnn, Sql, Values))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public object ExecuteOne(string Sql, params object[] Values)
		{
			using (DbConnection cnn = Open())
			using (DbCommand cmd = Command(cnn, Sql, Values))
			{
				// ExecuteScalar returns the first column of the first row, or null when there are
				// no rows.
				return cmd.ExecuteScalar();
			}
		}

		public DataTable ExecuteDataTable(string Sql)
		{
			using (DbConnection cnn = Open())
			using (DbCommand cmd = Command(cnn, Sql))
			using (DbDataReader reader = cmd.ExecuteReader())
			{
				DataTable table = new DataTable();
				// All rows are loaded before the reader and connection are disposed, so the table
				// stays usable afterwards.
				table.Load(reader);
				return table;
			}
		}

		private DbConnection Open()
		{
			DbConnection cnn = factory.CreateConnection();
			cnn.ConnectionString = connectionString;
			cnn.Open();
			return cnn;
		}

		private DbCommand Command(DbConnection cnn, string Sql, params object[] Values)
		{
			DbCommand cmd = factory.CreateCommand();
			cmd.Connection = cnn;
			cmd.CommandText = Sql;
			for (int i = 0; i < Values.Length; i++)
			{
				DbParameter parameter = cmd.CreateParameter();
				// Names are positional: the third value becomes @p2, and the SQL text must use the
				// same names.
				parameter.ParameterName = "@p" + i;
				parameter.Value = Values[i];
				cmd.Parameters.Add(parameter);
			}
			return cmd;
		}
	}

	/// <summary>
	/// 根据数据库类型（ADO.NET提供程序的固定名称）创建数据库对象。
	/// </summary>
	public class CreateDB
	{
		public static Database Create(string ConnectionString, string TypeString)
		{
			// TypeString is the provider's invariant name. GetFactory throws when no provider with
			// that name is registered.
			return new Database(DbProviderFactories.GetFactory(TypeString), ConnectionString);
		}
	}
}
