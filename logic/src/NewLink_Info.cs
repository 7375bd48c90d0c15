/*
 * Inserts and deletes link entries in NewLink_Info, running each user-supplied value through
 * WebProvider.Database.Replace before splicing it into SQL text.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using WebProvider;
namespace logic
{
	public class NewLink_Info
	{
		public NewLink_Info()
		{
		}

		public static bool AddNewLink(string WebName,string ReadMe,string Url,string logo,string Password,string Email,string qq)
		{
			
			WebName=WebProvider.Database.Replace(WebName);
			ReadMe=WebProvider.Database.Replace(ReadMe);
			Url=WebProvider.Database.Replace(Url);
			logo=WebProvider.Database.Replace(logo);
			Password=WebProvider.Database.Replace(Password);
			Email=WebProvider.Database.Replace(Email);
			qq=WebProvider.Database.Replace(qq);

			// The values are appended in the same order as the column list, so logo goes before
			// Url. Swapping them would store each value in the other's column.
			string strSql="insert into NewLink_Info(NewLink_Text,NewLink_ReadMe,NewLink_Logo,NewLink_Url,NewLink_Password,NewLink_Email,NewLink_QQ) values('";
			strSql +=WebName + "','" + ReadMe + "','" + logo + "','";
			strSql +=Url + "','"+ Password + "','"+ Email + "','"+ qq + "')";       
			try
			{   
				WebProvider.Database.Execute(strSql);
				return true;
			}

			catch
			{
				return false;
			}

		}
		public static void delete(string NewLink_Name)
		{
			NewLink_Name=WebProvider.Database.Replace(NewLink_Name);
			// Matches on link text rather than an ID, so every row with that exact text is
			// removed.
			string strSql="delete from NewLink_Info where NewLink_Text='"+NewLink_Name+"'";
			WebProvider.Database.Execute(strSql);
		}

	}
}
