/*
 * Builds a paged HTML listing of visible guestbook messages, counts messages, and inserts or
 * deletes single rows, all by composing SQL text and passing it to WebProvider.Database. The
 * methods are static and share no state beyond the Message_Info table.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using WebProvider;

namespace logic
{
	public class Message_Info
	{
		public Message_Info()
		{
		}
		/// <summary>
		/// Page is 1-based. For Page=3 and Count=10, the inner query takes the 20 newest visible
		/// IDs, and the outer query returns the next 10 (rows 21 to 30). With Page=1 the inner "top
		/// 0" excludes nothing. Each row becomes its own HTML table. Author and body are
		/// HTML-encoded but the date is not, and no rows yields an empty string.
		/// </summary>
		public static string ShowMessage(long Page,long Count)
		{
			
			string strmess="";
			string Select_IdList = "select top " + ((Page - 1) * Count).ToString()+ " Message_ID From Message_Info where Message_IsShow=1 order by Message_Date desc ";

			var strSql = "select top " + Count + " * From Message_Info " +
				" where (Message_IsShow=1)and(Message_ID not in ( " + Select_IdList + " )) order by  Message_Date desc";

			System.Data.DataTable dt = WebProvider.Database.ExecuteDataTable(strSql);

			foreach (System.Data.DataRow dr in dt.Rows)
			{
				strmess += "<TABLE id='Table1' cellSpacing='0' cellPadding='1' width='100%' " ;
				strmess += "border='1' borderColor='#00ccff' borderColorDark='#ffffff'><TR> <TD style='HEIGHT: 28px' bgColor='#99ccff'>"  ;
				strmess += System.Convert.ToString(dr["Message_Date"]) + "<font size='3' color='#ff0000'>"; 
				strmess += System.Net.WebUtility.HtmlEncode(System.Convert.ToString(dr["Message_Author"])) + "</font><FONT face='宋体'>留言说:</FONT></TD></TR><TR><TD><FONT face='宋体'>"; 
				strmess += System.Net.WebUtility.HtmlEncode(System.Convert.ToString(dr["Message_Body"])) + "</FONT></TD></TR></TABLE>" ;
			}
			return strmess;
		}
		public static string MessageTotal()
		{
			// Counts every row, hidden ones included, unlike the Message_IsShow=1 filter in
			// ShowMessage.
			string strSql="select Count(*) From Message_Info";
			return WebProvider.Database.ExecuteOne(strSql);
		}
		public static void AddMessage(string author,string body,string IsShow)
		{
			author=WebProvider.Database.Replace(author);
			body=body.Replace("'","");
			long isShowValue;
			bool isShowFlag;
			// IsShow may be an integer or "true"/"false", which maps to 1/0; anything else returns
			// without inserting.
			if (!long.TryParse(IsShow, out isShowValue))
			{
				if (!bool.TryParse(IsShow, out isShowFlag))
					return;
				isShowValue = isShowFlag ? 1 : 0;
			}
			string strSql="insert into Message_Info(Message_Author,Message_Body,Message_IsShow) "+
				"values('"+author+"','"+body+"',"+isShowValue.ToString()+")";
			WebProvider.Database.Execute(strSql);
		}
		public static void delete(string Message_ID)
		{
			long messageId;
			// A non-numeric ID makes this a silent no-op.
			if (!long.TryParse(Message_ID, out messageId))
				return;
			string strSql="delete from Message_Info where Message_ID="+messageId.ToString();
			WebProvider.Database.Execute(strSql);
		}
	}
}
