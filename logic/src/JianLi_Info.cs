/*
 * Keeps a list of labelled text entries in Author_Info. ShowInfo renders all of them as a
 * two-column HTML table of label and body, sorted by Author_order, and insert, update and delete
 * change rows. getInfo copies one row into the three ThreadStatic fields, so callers read those
 * fields only after calling getInfo on the same thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace logic
{
	/// <summary>
	/// JianLi_Info 的摘要说明。
	/// </summary>
	public class JianLi_Info
	{
		
		public JianLi_Info()
		{
		}
		/// <summary>
		/// Each thread has its own copy, holding whatever the last getInfo on that thread found.
		/// </summary>
		[ThreadStatic]
		public static string Author_Text;
		[ThreadStatic]
		public static string Author_Body;
		[ThreadStatic]
		public static string Author_Order;

		public static string ShowInfo()
		{
			string str="<TABLE id='Table2' cellSpacing='1' align='center' cellPadding='0' width='75%' border='1' borderColor='#99ccff' borderColorDark='#ffffff'>";

			string SQLString="select * From Author_Info order by Author_order asc";
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);

			foreach(DataRow Author in dt.Rows)
			{	
				str=str+"<TR><TD align='right' width='170'>"+Convert.ToString(Author["Author_Text"])+":</TD>";
				str=str+"<TD>"+Convert.ToString(Author["Author_Body"])+"</TD></TR>";

			}
			str=str+"</table>";
			return str;

		}

		public static void insert(string name,string body,string order)
		{
			// Apostrophes are dropped from the body but turned into ‘ in the name. The order goes
			// through SqlNumber, so "5" stays 5 and "5a" becomes NULL.
			body=body.Replace("'","");
			name=name.Replace("'","‘");
			string SQLString="insert into Author_Info(Author_Text,Author_Body,Author_order) values('"+name+"','"+body+"',"+Web_Public.SqlNumber(order)+")";
			WebProvider.Database.Execute(SQLString);
		}
		public static void delete(string  id)
		{
			string SQLString="delete from Author_Info where Author_ID="+Web_Public.SqlNumber(id);
			WebProvider.Database.Execute(SQLString);
		}
		public static void update(string id,string name,string body,string order)
		{
			body=body.Replace("'","");
			name=name.Replace("'","‘");
			string SQLString="update Author_Info set Author_Text='"+name+"',Author_Body='"+body+"',Author_order="+Web_Public.SqlNumber(order)+" where Author_id="+Web_Public.SqlNumber(id);
			WebProvider.Database.Execute(SQLString);
		}
		public static void getInfo(string id)
		{
			string SQLString="select * From Author_Info where Author_id="+Web_Public.SqlNumber(id);
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			DataRow Author=dt.Rows.Count>0 ? dt.Rows[0] : null;
			// With no matching row the fields are not cleared, so they still hold the previous
			// entry read on this thread.
			if (Author!=null)
			{
				Author_Text=Convert.ToString(Author["Author_Text"]);
				Author_Body=Convert.ToString(Author["Author_Body"]);
				Author_Order=Convert.ToString(Author["Author_Order"]);
			}
		}
}
}
