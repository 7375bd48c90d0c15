/*
 * Manages note groups in Note_Group_Info. GetInfo loads one group's order, name and description
 * into ThreadStatic fields, GetAllGroupID and GetAllGroupInfo list groups, and update, insert and
 * delete change rows. Callers read the fields only after calling GetInfo on the same thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace logic
{
	/// <summary>
	/// Note_Group_Info 的摘要说明。
	/// </summary>
	public class Note_Group_Info
	{
		public Note_Group_Info()
		{
		}
		/// <summary>
		/// ThreadStatic initializers run on only one thread, so on other threads these start as 0
		/// and null until GetInfo sets them.
		/// </summary>
		[ThreadStatic]
		public static int Orders=0;
		[ThreadStatic]
		public static string GroupName="";
		[ThreadStatic]
		public static string ReadMe="";

		public static void GetInfo(long id)
		{
			// Resetting first means an id with no row leaves 0 and empty strings, not the previous
			// group. If several rows matched, the last one wins.
			Orders=0;
			GroupName="";
			ReadMe="";
			string SQLString="select * from Note_Group_Info where Note_Group_ID="+id;
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			foreach (DataRow Group in dt.Rows)
			{
				Orders=Convert.ToInt32(Group["Note_Group_Orders"]);
				GroupName=Convert.ToString(Group["Note_Group_Name"]);
				ReadMe=Convert.ToString(Group["Note_Group_ReadMe"]);
			}
		}

		/// <summary>
		/// IDs come back as strings sorted by Note_Group_Orders, so the list order is the display
		/// order.
		/// </summary>
		public static  ArrayList GetAllGroupID()
		{
			ArrayList al=new ArrayList();
			string SQLString="select Note_Group_ID From Note_Group_Info order by Note_Group_Orders asc";
			
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			
			foreach (DataRow Group in dt.Rows)
			{
				al.Add(Convert.ToString(Group["Note_Group_ID"]));
			}
			return al;
		}

		public static void update(string Note_Group_ID,string Note_Group_Name,string Note_Group_ReadMe,string Note_Group_Orders)
		{
			// Apostrophes are removed from the description and turned into ‘ in the name. Numbers
			// go through SqlNumber.
			Note_Group_ReadMe=Note_Group_ReadMe.Replace("'","");
			Note_Group_Name=Note_Group_Name.Replace("'","‘");
			string SQLString="update [Note_Group_Info] set Note_Group_Name='"+Note_Group_Name+"',Note_Group_ReadMe='"+Note_Group_ReadMe+"',Note_Group_Orders="+Web_Public.SqlNumber(Note_Group_Orders)+" where Note_Group_ID="+Web_Public.SqlNumber(Note_Group_ID);
			WebProvider.Database.Execute(SQLString);
		}
		public static void insert(string Note_Group_Name,string Note_Group_ReadMe,string Note_Group_Orders)
		{
			Note_Group_ReadMe=Note_Group_ReadMe.Replace("'","");
			Note_Group_Name=Note_Group_Name.Replace("'","‘");
			string SQLString="insert into Note_Group_Info(Note_Group_Name,Note_Group_ReadMe,Note_Group_Orders) values('"+Note_Group_Name+"','"+Note_Group_ReadMe+"',"+Web_Public.SqlNumber(Note_Group_Orders)+")";
			WebProvider.Database.Execute(SQLString);
		}
		public  static void delete(string  Note_Group_ID)
		{
			string SQLString="delete from Note_Group_Info where Note_Group_ID="+Web_Public.SqlNumber(Note_Group_ID);
			WebProvider.Database.Execute(SQLString);
		}

		public   static DataTable GetAllGroupInfo()
		{
			// Unlike GetAllGroupID, this returns only ID and name, with no ORDER BY.
			string SQLString="select Note_Group_ID,Note_Group_Name From Note_Group_Info";
			return WebProvider.Database.ExecuteDataTable(SQLString);
		}
	}
}
