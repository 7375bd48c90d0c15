/*
 * Reads or writes one column of one row in any table, finding the row by the value of a key
 * column. Table and column names are spliced into the SQL text, while values are passed separately
 * as arguments to the database layer.
 */
using System.Data.SqlClient;

namespace logic
{
	/// <summary>
	/// AllTable 的摘要说明。
	/// </summary>
	public class AllTable
	{
		public AllTable()
		{
		}

		/// <summary>
		/// 得到某个表的某个列的指定主键的值
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="PrimaryKeyName">主键名</param>
		/// <param name="PrimaryKeyValue">主键值</param>
		/// <param name="ColoumnName">返回 列的名称</param>
		public static string GetColoumnValue(string TableName,string PrimaryKeyName,string PrimaryKeyValue,string ColoumnName)
		{
			string SQLString="select "+ColoumnName+" From "+TableName+" Where "+PrimaryKeyName+"=@p0";
			return WebProvider.Database.ExecuteOne(SQLString,PrimaryKeyValue);
		}
		public static void SetColoumnValue(string TableName,string PrimaryKeyName,string PrimaryKeyValue,string ColoumnName,string ColoumnValue)
		{
			// The new value is passed first to match @p0, and the key value second to match @p1.
			string SQLString="update "+TableName+" set "+ColoumnName+"=@p0 where "+PrimaryKeyName+"=@p1";
			WebProvider.Database.Execute(SQLString,ColoumnValue,PrimaryKeyValue);
		}


	}
}
