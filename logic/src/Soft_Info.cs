/*
 * Serves a software catalogue stored in Soft_Info. Several methods build HTML tables: the newest
 * entries by Soft_Date, the most-viewed by Soft_Time, one page of the full list, and search
 * results by name or author, each row linking to OneSoft.aspx with the entry's id. AddTime, AddEgg
 * and AddFlower bump per-entry counters in place. GetOneSoftInfo copies one row into the
 * ThreadStatic fields, which callers read afterwards on the same thread, and insert, update and
 * delete change rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace logic
{
	/// <summary>
	/// Soft_Info 的摘要说明。
	/// </summary>
	public class Soft_Info
	{
		public Soft_Info()
		{
		}
		/// <summary>
		/// Each thread has its own copy of these fields. All fifteen are set by GetOneSoftInfo,
		/// which must run first on the current thread.
		/// </summary>
		[ThreadStatic]
		public static string Soft_Name;
		[ThreadStatic]
		public static string Soft_Time;
		[ThreadStatic]
		public static string  Soft_Date;
		[ThreadStatic]
		public static string  Soft_ReadMe;
		[ThreadStatic]
		public static string  Soft_Egg;
		[ThreadStatic]
		public static string  Soft_Flower;
		[ThreadStatic]
		public static string  Soft_Author;
		[ThreadStatic]
		public static string  Soft_ID;
		[ThreadStatic]
		public static string Soft_Email;
		[ThreadStatic]
		public static string Soft_Size;
		[ThreadStatic]
		public static string Soft_Version;
		[ThreadStatic]
		public static string  Soft_Image;
		[ThreadStatic]
		public static string  Soft_Url1;
		[ThreadStatic]
		public static string  Soft_Url2;
		[ThreadStatic]
		public static string  Soft_Url3;

		public static  string NewNineSoft(int account)
		{
			string str="<TABLE class='UserLink' id='Table2' borderColor='#669933' cellSpacing='0' cellPadding='5' width='100%' borderColorLight='#ffffff' border='1'>";
			// account becomes the TOP row limit, and rows come newest first.
			string SQLString="select top "+account+" * From Soft_Info order by Soft_Date desc";
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			// i numbers the rows from 1 to pick the image name, so account 9 shows n1.gif through
			// n9.gif.
			int i=1;
			foreach(DataRow Soft in dt.Rows)
			{
				str=str+"<tr><TD style='WIDTH: 12px'><IMG src='images/number/n"+i+".gif'></td>";
				str=str+"<TD style='WIDTH: 268px'><a href='OneSoft.aspx?SoftId="+Convert.ToString(Soft["Soft_Id"])+"'>"+Convert.ToString(Soft["Soft_Name"])+"</a></TD>";
				// The date is reduced by FormatDate to year-month-day without zero padding.
				str=str+"<TD style='WIDTH: 90px'>"+Web_Public.FormatDate(Convert.ToString(Soft["Soft_Date"]))+"</td></tr>";
				i++;
			}
			str+="</table>";
			return str;
		}

		public static  string  HotSoft(int account)
		{
			string str="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink'>";
			// Soft_Time is the counter that AddTime increments, so entries with the highest counts
			// come first. Rows are not numbered.
			string SQLString="select top "+account+" Soft_ID,Soft_Name From Soft_Info order By Soft_Time desc";
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			foreach(DataRow Soft in dt.Rows)
			{	
				str=str+"<TR><TD style='WIDTH: 10px'><IMG src='images/birth/z7.gif'></TD>";
				str=str+"<TD style='WIDTH: 190px'><FONT face='宋体'><a href='OneSoft.aspx?SoftID="+Convert.ToString(Soft["Soft_ID"])+"'>"+Convert.ToString(Soft["Soft_Name"])+"</a></FONT></TD></tr>";

			}
			str+="</table>";
			return str;
		}

		public static  string  SoftTotal()
		{
			// The count is returned as the string ExecuteOne gives, not as a number.
			string SQLString="select Count(*) From Soft_Info";
			return WebProvider.Database.ExecuteOne(SQLString);
		}

		public static string showSofts(long Page,long Count)
		{   
			//用说明，如果不懂就千万不要修改
			string str="<TABLE id='Table2' borderColor='#0000ff' cellSpacing='0' borderColorDark='#ffffff' cellPadding='2' width='100%' border='1'> <tr><td colspan='4' bgColor='mintcream' height='25'><TABLE id='Table3' cellSpacing='0' cellPadding='0' width='100%' border='0'><TR><TD style='WIDTH: 21px' width='21'><FONT face='宋体'></FONT></TD><TD style='WIDTH: 353px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>软件名称</FONT></TD><TD style='WIDTH: 46px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>人气</FONT></TD><TD align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>最后更新</FONT></TD></TR></TABLE></td></tr>";
			// Paging skips the first (Page-1)*Count IDs by date and takes the next Count. For
			// example, Page 3 with Count 10 makes the inner TOP 20 and returns rows 21 to 30. Page
			// 1 gives TOP 0, an empty exclusion list, so the first Count rows come back; Page is
			// expected to be 1 or more.
			string StringTop="select top "+(Page-1)*Count+" soft_ID From soft_Info  order by soft_Date desc ";
			string SQLString="select top "+Count+" * From soft_Info Where soft_ID not in ( "+StringTop+" ) order by  soft_Date desc";
			
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			foreach(DataRow Soft in dt.Rows)
			{	
				// The count and the raw Soft_Date are printed as stored, not in the FormatDate
				// form used by NewNineSoft.
				str=str+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/isbest.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='Onesoft.aspx?softID="+Convert.ToString(Soft["soft_ID"])+"'>"+Convert.ToString(Soft["soft_Name"])+"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(Soft["soft_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(Soft["soft_Date"])+"</FONT></TD></TR>";

			}
			str=str+"</TABLE>";
			return str;
		}

		public static void AddTime(long id)
		{
			// The increment is done inside the UPDATE, so no prior read is needed. An id with no
			// row changes nothing, and AddEgg and AddFlower work the same way.
			string SQLString="update Soft_Info set Soft_Time=Soft_Time+1 where Soft_id="+id;
			WebProvider.Database.Execute(SQLString);
		}
		public static void AddEgg(long id)
		{
			string SQLString="update Soft_Info set Soft_Egg=Soft_Egg+1 where Soft_id="+id;
			WebProvider.Database.Execute(SQLString);
		}
		public static void AddFlower(long id)
		{
			string SQLString="update Soft_Info set Soft_Flower=Soft_Flower+1 where Soft_id="+id;
			WebProvider.Database.Execute(SQLString);
		}
		public static void GetOneSoftInfo(long id)
		{
			// Every field is cleared first, so an id with no row leaves all fifteen empty instead
			// of showing the previous entry.
			Soft_Name="";
			Soft_Time="";
			Soft_Date="";
			Soft_ReadMe="";
			Soft_Egg="";
			Soft_Flower="";
			Soft_Author="";
			Soft_ID="";  
			Soft_Email="";  
			Soft_Size="";  
			Soft_Version="";  
			Soft_Image="";
			Soft_Url1="";
			Soft_Url2="";
			Soft_Url3="";
			string SQLString="select * From Soft_Info where Soft_Id="+id;
			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			// Each column is copied as text. If several rows matched, the last one's values
			// remain.
			foreach (DataRow Soft in dt.Rows)
			{
				Soft_Name=Convert.ToString(Soft["Soft_Name"]);
				Soft_Time=Convert.ToString(Soft["Soft_Time"]);
				Soft_Date=Convert.ToString(Soft["Soft_Date"]);
				Soft_ReadMe=Convert.ToString(Soft["Soft_ReadMe"]);
				Soft_Egg=Convert.ToString(Soft["Soft_Egg"]);
				Soft_Flower=Convert.ToString(Soft["Soft_Flower"]);
				Soft_Author=Convert.ToString(Soft["Soft_Author"]);
				Soft_ID=Convert.ToString(Soft["Soft_ID"]);
				Soft_Email=Convert.ToString(Soft["Soft_Email"]);
				Soft_Size=Convert.ToString(Soft["Soft_Size"]);
				Soft_Image=Convert.ToString(Soft["Soft_Image"]);
				Soft_Version=Convert.ToString(Soft["Soft_Version"]);
				Soft_Url1=Convert.ToString(Soft["Soft_Url1"]);
				Soft_Url2=Convert.ToString(Soft["Soft_Url2"]);
				Soft_Url3=Convert.ToString(Soft["Soft_Url3"]);

			}

		}
		public static string Find(string key)
		{
			// The key is passed through WebProvider.Database.Replace before being placed in both
			// LIKE patterns, which match it anywhere in the name or the author.
			key=WebProvider.Database.Replace(key);

			string SQLString="select * From Soft_Info where (Soft_Name like '%"+key+"%') or (Soft_Author like '%"+key+"%') order by Soft_Date desc";
			string str="<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink' align='center'><tr><td colspan=4>满足条件的软件</td></tr>";
			string str_body="</table>";
			string str_temp="";

			DataTable dt=WebProvider.Database.ExecuteDataTable(SQLString);
			foreach(DataRow Soft in dt.Rows)
			{	
				str_temp=str_temp+"<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/isbest.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='Onesoft.aspx?softID="+Convert.ToString(Soft["soft_ID"])+"'>"+Convert.ToString(Soft["soft_Name"])+"</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>"+Convert.ToString(Soft["soft_Time"])+"</FONT></TD><TD width='150' align='center'><FONT face='宋体'>"+Convert.ToString(Soft["soft_Date"])+"</FONT></TD></TR>";

			}
			// An empty string, not an empty table, signals no match, so callers can test for ""
			// before showing results.
			if (str_temp=="")
			{
				return "";
			}
			else
			{
				return(str+str_temp+str_body);
			}
		}
		public static void delete(string Soft_ID)
		{
			string SQLString="delete from Soft_Info where Soft_ID="+Web_Public.SqlNumber(Soft_ID);
			WebProvider.Database.Execute(SQLString);
		}
		public static void update(string Soft_id,string Soft_Name,string Soft_Version,string Soft_Url1,string Soft_Url2,string Soft_Url3,string Soft_Size,string Soft_Author,string Soft_Email,string Soft_Image,string Soft_ReadMe)
		{
			// Name and version have apostrophes turned into ‘, and author and readme have them
			// removed. The other text fields go through SqlText, which doubles them, and the id
			// goes through SqlNumber.
			Soft_Name=Soft_Name.Replace("'","‘");
			Soft_Version=Soft_Version.Replace("'","‘");
			Soft_Author=Soft_Author.Replace("'","");
			Soft_ReadMe=Soft_ReadMe.Replace("'","");
			string SQLString="update Soft_Info set Soft_Name='"+Soft_Name+"',Soft_Version='"+Soft_Version+"',Soft_Url1='"+Web_Public.SqlText(Soft_Url1)+"',Soft_Url2='"+Web_Public.SqlText(Soft_Url2)+"',Soft_Url3='"+Web_Public.SqlText(Soft_Url3)+"',Soft_Size='"+Web_Public.SqlText(Soft_Size)+"',Soft_Author='"+Soft_Author+"',Soft_Email='"+Web_Public.SqlText(Soft_Email)+"',Soft_Image='"+Web_Public.SqlText(Soft_Image)+"',Soft_ReadMe='"+Soft_ReadMe+"' where Soft_id="+Web_Public.SqlNumber(Soft_id);
			WebProvider.Database.Execute(SQLString);
		}
		public static void insert(string Soft_Name,string Soft_Version,string Soft_Url1,string Soft_Url2,string Soft_Url3,string Soft_Size,string Soft_Author,string Soft_Email,string Soft_Image,string Soft_ReadMe)
		{
			Soft_Name=Soft_Name.Replace("'","‘");
			Soft_Version=Soft_Version.Replace("'","‘");
			Soft_Author=Soft_Author.Replace("'","");
			Soft_ReadMe=Soft_ReadMe.Replace("'","");
			// Soft_Time, Soft_Egg, Soft_Flower and Soft_Date are not in the column list, so their
			// starting values come from the table definition. The text fields are cleaned the same
			// way as in update.
			string SQLString="insert into Soft_Info(Soft_Name,Soft_Version,Soft_Url1,Soft_Url2,Soft_Url3,Soft_Size,Soft_Author,Soft_Email,Soft_Image,Soft_ReadMe) values('"+Soft_Name+"','"+Soft_Version+"','"+Web_Public.SqlText(Soft_Url1)+"','"+Web_Public.SqlText(Soft_Url2)+"','"+Web_Public.SqlText(Soft_Url3)+"','"+Web_Public.SqlText(Soft_Size)+"','"+Soft_Author+"','"+Web_Public.SqlText(Soft_Email)+"','"+Web_Public.SqlText(Soft_Image)+"','"+Soft_ReadMe+"')";
			WebProvider.Database.Execute(SQLString);
		}

	}
}
