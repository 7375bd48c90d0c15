/*
 * Reads and writes Public_Info rows, each a body of text stored under a name. GetBody returns the
 * body for a name, and SetBody replaces it.
 */
using System;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Public_Info 的摘要说明。
	/// </summary>
	public class Public_Info
	{
		public Public_Info()
		{
			
		}
        /// <summary>
        /// 读取个性内容
        /// </summary>
        public static string GetBody(string name)
        {
            // The name has its single quotes doubled before it is quoted into the query.
            String mySql = "select public_Body from Public_Info where public_Name='" + (name ?? "").Replace("'", "''") + "'";
            return Database.ExecuteOne(mySql);
        }
        /// <summary>
        /// 修改个性内容
        /// </summary>
        public static void SetBody(string body, string name)
        {
            // The body goes through Database.Replace. An unknown name updates no row.
            string Body = Database.Replace(body);
            string mySql = "update Public_Info set Public_Body='" + Body + "' where Public_Name='" + (name ?? "").Replace("'", "''") + "'";
            Database.ExecuteOne(mySql);
        }
	}
}
