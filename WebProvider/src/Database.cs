using System;
using System.Data;
using System.Configuration;
using Provider;

namespace WebProvider
{
	public class Database
	{
		public static string TypeString = ConfigurationSettings.AppSettings["cnnType"];//数据库类型从根目录下的web.config中增加网站开发环境的参数
		public static string ConnectionString = ConfigurationSettings.AppSettings["cnnString"];//连接字符串从web.config中配置

		public Database()
		{

		}
		/// <summary>
		/// 在底层执行SQL语句并返回void类型，无返回信息。
		/// </summary>
		/// <param name="Sql">Sql语句</param>
		/// <param name="Values">依次绑定到 @p0、@p1…… 的参数值</param>
		public static void Execute(string Sql, params object[] Values)
		{
			CreateDB.Create(ConnectionString,TypeString).Execute(Sql, Values);
		}
		/// <summary>
		/// 在底层执行SQL语句并返回string类型，返回的是的表中的一个字段
		/// </summary>
		/// <param name="Sql">Sql语句</param>
		/// <param name="Values">依次绑定到 @p0、@p1…… 的参数值</param>
		/// <returns>string类型数据</returns>
		public static string ExecuteOne(string Sql, params object[] Values)
		{
			return Convert.ToString(CreateDB.Create(ConnectionString,TypeString).ExecuteOne(Sql, Values));
		}
		/// <summary>
		/// 在底层执行SQL语句并返回DataTable类型。
		/// </summary>
		/// <param name="Sql">Sql语句</param>
		/// <returns>ds中Tables[0]</returns>
		public static DataTable ExecuteDataTable(string Sql)
		{
			return CreateDB.Create(ConnectionString,TypeString).ExecuteDataTable(Sql);
		}
		/// <summary>
		/// 字符串转换
		/// </summary>
		/// <param name="str">含有字符的字符串</param>
		/// <returns>转换后的字符串</returns>
		public static string Replace(string str)
		{
			return   str.Replace("'","‘");
		}
	}
}
