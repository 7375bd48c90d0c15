/*
 * Checks, reads, creates, changes and removes administrator rows in the Admin_Info table, using
 * static methods that build SQL text and pass it to Database. GetInfo copies one row into the
 * thread-static fields, so a caller reads those fields on the same thread right after the call.
 * Text values go through Database.Replace or have their single quotes doubled, and ids pass
 * through Convert.ToInt64 before they are joined into the SQL.
 */
using System;
using System.Data;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Admin_Info 的摘要说明。
	/// </summary>
	public class Admin_Info
	{
        /// <summary>
        /// Each thread has its own copy of these three fields. They keep whatever the last GetInfo
        /// call on that thread wrote, and they start as null on a thread that has never called it.
        /// </summary>
        [ThreadStatic]
        public static string Admin_UserName;
        [ThreadStatic]
        public static string Admin_Password;
        [ThreadStatic]
        public static string Admin_ReadMe;
		public Admin_Info()
		{
			
		}
        /// <summary>
        /// 登录检查
        /// </summary>
        public static Boolean CheckLogin(String UserName, String Password)
        {
            UserName = Database.Replace(UserName);
            // The user name has already been through Database.Replace, while the password has each
            // single quote doubled; both then sit inside quoted literals of a count query.
            String mySql = "select Count(*) From Admin_Info Where Admin_UserName='" + UserName + "' and Admin_Password='" + (Password ?? "").Replace("'", "''") + "'";
            // The count of 1 or more means success, so duplicate matching rows still log in; a
            // count of 0 gives false.
            if (Convert.ToInt64(Database.ExecuteOne(mySql)) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 读取账户信息
        /// </summary>
        public static void GetInfo(String id)
        {
            // These are cleared first, so an id with no row leaves empty strings instead of values
            // from an earlier call on this thread.
            Admin_UserName = "";
            Admin_Password = "";
            Admin_ReadMe = "";
            // Convert.ToInt64 throws FormatException for non-numeric text and turns null into 0,
            // so only a bare number reaches the SQL.
            String mySql = "select * From Admin_Info where Admin_Id=" + Convert.ToInt64(id);
            DataTable mydt = Database.ExecuteDataTable(mySql);
            // If several rows matched, the last one read overwrites the fields.
            foreach (DataRow myRow in mydt.Rows)
            {
                Admin_UserName = Convert.ToString(myRow["Admin_UserName"]);
                Admin_Password = Convert.ToString(myRow["Admin_Password"]);
                Admin_ReadMe = Convert.ToString(myRow["Admin_ReadMe"]);
            }
        }
        /// <summary>
        /// 插入新的管理员账户
        /// </summary>
        public static void NewAdmin(String Admin_UserName, String Admin_Password, String Admin_ReadMe)
        {
            // The parameters hide the static fields of the same names, so these lines change only
            // the arguments and leave the thread-static fields as they were.
            Admin_UserName = Database.Replace(Admin_UserName);
            Admin_ReadMe = Database.Replace(Admin_ReadMe);
            String mySql = "insert into Admin_Info(admin_UserName,admin_Password,admin_ReadMe) values('" + Admin_UserName + "','" + (Admin_Password ?? "").Replace("'", "''") + "','" + Admin_ReadMe + "')";
            Database.Execute(mySql);
        }
        /// <summary>
        /// 修改管理员账户
        /// </summary>
        public static void Update(String Admin_ID, String Admin_UserName, String Admin_Password, String Admin_ReadMe)
        {
            Admin_UserName = Database.Replace(Admin_UserName);
            Admin_ReadMe = Database.Replace(Admin_ReadMe);
            // The id is converted to Int64 and written unquoted, so text such as "abc" throws
            // before any SQL runs.
            String mySql = "update Admin_Info set Admin_UserName='" + Admin_UserName + "',Admin_Password='" + (Admin_Password ?? "").Replace("'", "''") + "',Admin_ReadMe='" + Admin_ReadMe + "' where Admin_ID=" + Convert.ToInt64(Admin_ID);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 删除管理员账号
        /// </summary>
        public static void delete(String Admin_ID)
        {
            // A null id becomes 0 here, and non-numeric text throws before the delete is sent.
            string mySql = "delete from Admin_Info where Admin_ID=" + Convert.ToInt64(Admin_ID);
            Database.Execute(mySql);
        }
	}
}
