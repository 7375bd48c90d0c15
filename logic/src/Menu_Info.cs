/*
 * Maintains the Menu_Info table of menu entries, each with text, a URL and an order number.
 * GetMenu turns all rows, sorted by Menu_Order, into one HTML string of links. OneMenu loads one
 * entry into the thread-static fields for the caller to read on the same thread. insert, update
 * and delete write rows through Database.
 */
using System;
using System.Data;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Menu_Info 的摘要说明。
	/// </summary>
	public class Menu_Info
	{
        /// <summary>
        /// These are per-thread copies set by OneMenu. All three are held as strings, Menu_Order
        /// included.
        /// </summary>
        [ThreadStatic]
        public static string Menu_Text;
        [ThreadStatic]
        public static string Menu_Url;
        [ThreadStatic]
        public static string Menu_Order;
		public Menu_Info()
		{
			
		}
        /// <summary>
        /// 读取主菜单
        /// </summary>
        public static string GetMenu()
        {
            string Menu_Html = "";
            // This stays true only until the first row is written, so the separator goes before
            // every link except the first.
            bool count = true;
            //返回所有的功能
            string mySql = "select * from Menu_Info order by Menu_Order";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                if (count == false)
                {
                    // For rows A, B and C the result is link A, then &nbsp;|&nbsp; and link B,
                    // then &nbsp;|&nbsp; and link C. URL and text are placed into the HTML as
                    // stored.
                    Menu_Html += "&nbsp;|&nbsp;<a href='" + Convert.ToString(myRow["Menu_Url"]) + "' >" + Convert.ToString(myRow["Menu_Text"]) + "</a>";
                }
                else
                {
                    Menu_Html += "<a href='" + Convert.ToString(myRow["Menu_Url"]) + "' >" + Convert.ToString(myRow["Menu_Text"]) + "</a>";
                    count = false;
                }
            }
            // An empty table returns an empty string.
            return Menu_Html;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        public static void delete(String Menu_ID)
        {
            string mySql = "delete from Menu_Info where Menu_ID=" + Convert.ToInt64(Menu_ID);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 插入新的菜单
        /// </summary>
        public static void insert(string Menu_Text, string Menu_Url, string Menu_Order)
        {
            // Single quotes are deleted from the URL and the text rather than escaped. A null
            // argument throws NullReferenceException here.
            Menu_Url = Menu_Url.Replace("'", "");
            Menu_Text = Menu_Text.Replace("'", "");
            // Menu_Order must be numeric text: Convert.ToInt64 throws on other text and turns null
            // into 0, which is then written unquoted.
            string mySql = "insert into Menu_Info(Menu_Text,Menu_Url,Menu_Order) values('" + Menu_Text + "','" + Menu_Url + "'," + Convert.ToInt64(Menu_Order) + ")";
            Database.Execute(mySql);
        }
        /// <summary>
        /// 修改菜单
        /// </summary>
        /// <param name="Menu_ID">菜单ID</param>
        public static void update(string Menu_ID, string Menu_Text, string Menu_Url, string Menu_Order)
        {
            Menu_Url = Menu_Url.Replace("'", "");
            Menu_Text = Menu_Text.Replace("'", "");
            // Both the order and the id are converted to Int64, so a non-numeric value throws
            // before the update is sent.
            string mySql = "update Menu_Info set Menu_Text='" + Menu_Text + "',Menu_Url='" + Menu_Url + "',Menu_Order=" + Convert.ToInt64(Menu_Order) + " where Menu_ID=" + Convert.ToInt64(Menu_ID);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 读取一条菜单的信息
        /// </summary>
        public static void OneMenu(string Menu_ID)
        {
            // These are reset first, so an unknown id leaves empty strings rather than an earlier
            // call's values on this thread.
            Menu_Text = "";
            Menu_Url = "";
            Menu_Order = "";
            string mySql = "select * From Menu_Info where Menu_ID=" + Convert.ToInt64(Menu_ID);
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                Menu_Text = Convert.ToString(myRow["Menu_Text"]);
                Menu_Url = Convert.ToString(myRow["Menu_Url"]);
                Menu_Order = Convert.ToString(myRow["Menu_Order"]);
            }
        }
	}
}
