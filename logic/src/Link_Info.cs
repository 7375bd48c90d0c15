/*
 * Handles the Link_Info table of site links. Each row stores text, a description, a URL, a logo, a
 * password, an email, a QQ value and a Link_IsLogo flag. GetLink builds two HTML fragments from
 * every row, one of image links and one of text links. GetLinkByName and GetInfo copy one row into
 * two separate sets of thread-static fields, the Link* group and the Link_* group, which the
 * caller reads on the same thread after the call. IsModity and GetID look up rows by link text,
 * while insert, Update and delete write changes through Database.
 */
using System;
using System.Data;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Link_Info 的摘要说明。
	/// </summary>
	public class Link_Info
	{
        /// <summary>
        /// This is HTML built by GetLink. LogoLink holds the rows whose Link_IsLogo is 1, and
        /// TextLink holds all other rows.
        /// </summary>
        [ThreadStatic]
        public static string TextLink;
        [ThreadStatic]
        public static string LogoLink;
        /// <summary>
        /// Only GetLinkByName fills this group. It does not clear the fields first, so a name with
        /// no match leaves whatever an earlier call on this thread stored.
        /// </summary>
        [ThreadStatic]
        public static String LinkName;
        [ThreadStatic]
        public static String LinkPassword;
        [ThreadStatic]
        public static String LinkLogo;
        [ThreadStatic]
        public static String LinkReadMe;
        [ThreadStatic]
        public static String LinkUrl;
        [ThreadStatic]
        public static String LinkEmail;
        [ThreadStatic]
        public static String Linkqq;
        /// <summary>
        /// GetInfo fills this group and resets it first, so Link_IsLogo falls back to 0 when no row
        /// matches.
        /// </summary>
        [ThreadStatic]
        public static String Link_Text;
        [ThreadStatic]
        public static String Link_ReadMe;
        [ThreadStatic]
        public static String Link_logo;
        [ThreadStatic]
        public static String Link_Email;
        [ThreadStatic]
        public static String Link_qq;
        [ThreadStatic]
        public static String Link_Url;
        [ThreadStatic]
        public static String Link_Password;
        [ThreadStatic]
        public static Int32 Link_IsLogo;	
		public Link_Info()
		{
			
		}
        /// <summary>
        /// 读取所有友情链接
        /// </summary>
        public static void GetLink()
        {
            // Both fragments are emptied, so each call rebuilds them from the whole table rather
            // than appending to the last result.
            TextLink = "";
            LogoLink = "";
            //返回所有友情链接
            string mySql = "select * from Link_Info"; 
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                // Convert.ToByte accepts only values from 0 to 255 and throws on DBNull. Any value
                // other than 1 places the row with the text links.
                if (Convert.ToByte(myRow["Link_IsLogo"]) == 1)
                {
                    // Each link is preceded by five non-breaking spaces, which space consecutive
                    // links apart. URL, description and logo are HTML-encoded before they go into
                    // the attributes.
                    LogoLink += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
                    LogoLink += "<a href='" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["Link_Url"])) + "' target='_blank'><img border='0' alt='" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["link_ReadMe"])) + "' src='" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["Link_Logo"])) + "'></a>";
                }
                else
                {
                    TextLink += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
                    // The link text is HTML-encoded as well, so markup stored in Link_Text shows
                    // as text. The description appears as the hover title.
                    TextLink += "<a href='" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["Link_Url"])) + "' target='_blank' title='" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["link_ReadMe"])) + "'>" + System.Net.WebUtility.HtmlEncode(Convert.ToString(myRow["Link_Text"])) + "</a>";
                }
            }
        }

        /// <summary>
        /// 根据名称读取链接
        /// </summary>
        public static Boolean GetLinkByName(String name)
        {
            String mySql = "select * from Link_Info where Link_Text='" + (name ?? "").Replace("'", "''") + "'";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            // Returns true on the first row and ignores any further rows with the same text.
            // Returns false when the query finds no row.
            foreach (DataRow myRow in mydt.Rows)
            {
                LinkName = Convert.ToString(myRow["Link_Text"]);
                LinkPassword = Convert.ToString(myRow["Link_Password"]);
                LinkLogo = Convert.ToString(myRow["Link_Logo"]);
                LinkReadMe = Convert.ToString(myRow["Link_ReadMe"]);
                LinkUrl = Convert.ToString(myRow["Link_Url"]);
                LinkEmail = Convert.ToString(myRow["Link_Email"]);
                Linkqq = Convert.ToString(myRow["Link_QQ"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改友情链接
        /// </summary>
        public static Boolean Update(String id, String Name, String Password, String Logo, String ReadMe, String Url, String Email, String qq, String IsLogo)
        {
            // These calls sit outside the try block, so an exception raised by Database.Replace
            // reaches the caller instead of becoming false.
            Name = Database.Replace(Name);
            ReadMe = Database.Replace(ReadMe);
            Url = Database.Replace(Url);
            Logo = Database.Replace(Logo);
            Password = Database.Replace(Password);
            Email = Database.Replace(Email);
            qq = Database.Replace(qq);
            String mySql;
            try
            {
                // A non-numeric IsLogo or id makes Convert.ToInt64 throw inside the try. That
                // exception, like any failure from Database.Execute, becomes a false result. For
                // example, IsLogo "1" and id "7" set Link_IsLogo to 1 on row 7.
                mySql = "update [Link_Info] set Link_Password='" + Password + "', Link_Logo='" + Logo + "' ,Link_ReadMe='" + ReadMe + "', Link_Url='" + Url + "', Link_Email='" + Email + "', Link_QQ='" + qq + "',Link_IsLogo=" + Convert.ToInt64(IsLogo) + " ,Link_Text='" + Name + "' where Link_id=" + Convert.ToInt64(id);
                Database.Execute(mySql);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一个链接
        /// </summary>
        public static void delete(String Link_ID)
        {
            // A null id becomes 0, and non-numeric text throws before the delete runs.
            string mySql = "delete from Link_Info where Link_ID=" + Convert.ToInt64(Link_ID);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 读取一个链接的信息
        /// </summary>
        public static void GetInfo(String Link_ID)
        {
            // Every field is reset first, so a missing id leaves empty strings and Link_IsLogo 0.
            Link_Text = "";
            Link_ReadMe = "";
            Link_logo = "";
            Link_Email = "";
            Link_qq = "";
            Link_Url = "";
            Link_IsLogo = 0;
            Link_Password = "";
            String mySql = "select * From Link_Info where Link_ID=" + Convert.ToInt64(Link_ID);
            DataTable mydt = Database.ExecuteDataTable(mySql);
            // When several rows match, the last one read overwrites the others.
            foreach (DataRow myRow in mydt.Rows)
            {
                Link_Text = Convert.ToString(myRow["Link_Text"]);
                Link_ReadMe = Convert.ToString(myRow["Link_ReadMe"]);
                Link_logo = Convert.ToString(myRow["Link_logo"]);
                Link_Email = Convert.ToString(myRow["Link_Email"]);
                Link_qq = Convert.ToString(myRow["Link_qq"]);
                Link_Url = Convert.ToString(myRow["Link_Url"]);
                Link_IsLogo = Convert.ToInt32(myRow["Link_IsLogo"]);
                Link_Password = Convert.ToString(myRow["Link_Password"]);
            }
        }
        /// <summary>
        /// 查询是否有相同名字的站点
        /// </summary>
        public static Boolean IsModity(String Link_Text)
        {
            string mySql;
            mySql = "select count(*) From Link_Info where Link_text='" + (Link_Text ?? "").Replace("'", "''") + "'";
            // The count is compared as text with "0". Any other result returns true, meaning at
            // least one link already uses this text.
            if (Database.ExecuteOne(mySql) == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 插入一条链接
        /// </summary>
        /// <param name="WebName">网站标题</param>
        /// <param name="ReadMe">描述</param>
        /// <param name="Url">网站地址</param>
        /// <param name="logo">网站logo</param>
        /// <param name="Password">密码</param>
        /// <param name="Email">邮箱</param>
        /// <param name="qq">qq</param>
        public static Boolean insert(String WebName, String ReadMe, String Url, String logo, String Password, String Email, String qq,String IsLogo)
        {
            WebName = Database.Replace(WebName);
            ReadMe = Database.Replace(ReadMe);
            Url = Database.Replace(Url);
            logo = Database.Replace(logo);
            Password = Database.Replace(Password);
            Email = Database.Replace(Email);
            qq = Database.Replace(qq);
            string mySql;
            try
            {
                // IsLogo is converted to a number and written unquoted as the last value. A
                // conversion or database failure returns false, as in Update.
                mySql = "insert into Link_Info(Link_Text,Link_ReadMe,Link_Logo,Link_Url,Link_Password,Link_Email,Link_QQ,Link_IsLogo) values('" + WebName + "','" + ReadMe + "','" + logo + "','" + Url + "','" + Password + "','" + Email + "','" + qq + "'," + Convert.ToInt64(IsLogo) + ")";
                Database.Execute(mySql);
                return true;
            }
            catch {
                return false;
            }
        }
        /// <summary>
        /// 根据名称 查询id
        /// </summary>
        /// <param name="NewLink_Name">名称</param>
        public static string GetID(String NewLink_Name)
        {
            // The query has no ORDER BY, so when several links share the text, this code does not
            // fix which Link_ID comes back.
            String mySql = "select Link_ID From Link_Info Where Link_Text='" + (NewLink_Name ?? "").Replace("'", "''") + "'";
            return Database.ExecuteOne(mySql);
        }
    }
}
