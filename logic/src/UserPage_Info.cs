/*
 * Stores titled pages in UserPage_Info. GetInfo loads one page's title and body into ThreadStatic
 * fields for the current thread, and update, insert and delete change rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace logic
{
	/// <summary>
	/// UserPage_Info 的摘要说明。
	/// </summary>
	public class UserPage_Info
	{
		[ThreadStatic]
		public static string UserPage_Title;
		[ThreadStatic]
		public static string UserPage_Body;
		public UserPage_Info()
		{
		}
		public static void  GetInfo(string UserPage_id)
		{
			// Both fields are cleared first, so a missing id leaves empty strings rather than the
			// last page read on this thread.
			UserPage_Title="";
			UserPage_Body="";
			string SQLString="select * From UserPage_Info Where UserPage_id="+Web_Public.SqlNumber(UserPage_id);
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			foreach (DataRow Info in dt.Rows)
			{
				UserPage_Title= Convert.ToString(Info["UserPage_Title"]); 
				UserPage_Body= Convert.ToString(Info["UserPage_Body"]);
			}
		}
		public static void update(string UserPage_id,string UserPage_Title,string UserPage_Body)
		{
			// Both text fields go through SqlText, so apostrophes are kept by doubling them rather
			// than being removed or replaced. A null title or body ends up as an empty literal.
			string SQLString="update UserPage_Info set UserPage_Title='"+Web_Public.SqlText(UserPage_Title)+"',UserPage_Body='"+Web_Public.SqlText(UserPage_Body)+"' where UserPage_id="+Web_Public.SqlNumber(UserPage_id);
			WebProvider.Database.Execute(SQLString);
		}
		public static void insert(string UserPage_Title,string UserPage_Body)
		{
			string SQLString="insert into UserPage_Info(UserPage_Title,UserPage_Body) values('"+Web_Public.SqlText(UserPage_Title)+"','"+Web_Public.SqlText(UserPage_Body)+"')";
			WebProvider.Database.Execute(SQLString);
		}
		public static void delete(string UserPage_id)
		{
			string SQLString="delete from UserPage_Info where UserPage_id="+Web_Public.SqlNumber(UserPage_id);
			WebProvider.Database.Execute(SQLString);
		}

	}
}
