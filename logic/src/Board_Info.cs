/*
 * Manages the Board_Info rows, each holding a named block with a body, an order number and an
 * alignment value. GetBoard returns the ids for one alignment sorted by Board_Order. A caller can
 * pass each of those ids to GetOneBoardInfo, which loads that row into the thread-static fields to
 * be read on the same thread. Update, insert and Delete write rows by joining the values into SQL
 * text that Database runs.
 */
using System;
using System.Collections;
using System.Data;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Board_Info 的摘要说明。
	/// </summary>
	public class Board_Info
	{
        /// <summary>
        /// These are per-thread copies filled by GetOneBoardInfo. All four are strings, Board_Order
        /// included, because they are read with Convert.ToString.
        /// </summary>
        [ThreadStatic]
        public static string Board_Name;
        [ThreadStatic]
        public static string Board_Body;
        [ThreadStatic]
        public static string Board_Order;
        [ThreadStatic]
        public static string Board_Align;

		public Board_Info()
		{
			
		}
        /// <summary>
        /// 根据对齐方式读取BOARD
        /// </summary>
        public static ArrayList GetBoard(string align)
        {
            ArrayList TextBoard = new ArrayList();  //放从数据库中读取出来的栏目名
            //返回所有的功能
            string mySql = "select Board_ID From Board_Info where Board_Align='" + (align ?? "").Replace("'", "''") + "' order by Board_order asc";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            // The ids are added as strings in ascending Board_Order. An alignment with no rows
            // gives an empty list rather than null.
            foreach (DataRow myRow in mydt.Rows)
            {
                TextBoard.Add(Convert.ToString(myRow["Board_ID"]));
            }
            return TextBoard;
        }
        /// <summary>
        /// 读取一个BOARD板块
        /// </summary>
        public static void GetOneBoardInfo(string id)
        {
            // These are reset first, so an id with no row gives empty strings instead of the
            // previous call's values on this thread.
            Board_Name = "";
            Board_Body = "";
            Board_Align = "";
            Board_Order = "";
            string mySql = "select * From Board_Info where Board_id=" + Convert.ToInt64(id);
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                Board_Name = Convert.ToString(myRow["Board_Name"]);
                Board_Body = Convert.ToString(myRow["Board_Body"]);
                Board_Align = Convert.ToString(myRow["Board_Align"]);
                Board_Order = Convert.ToString(myRow["Board_Order"]);
            }
        }
        /// <summary>
        /// 修改后台板块内容
        /// </summary>
        public static void Update(string Board_id, string Board_Name, string Board_Body, string Board_Order, string Board_Align)
        {
            // The parameters hide the static fields of the same names, so these lines only rewrite
            // the arguments. Name and alignment go through Database.Replace. Every single quote in
            // the body is removed rather than escaped, and a null body throws.
            Board_Name = Database.Replace(Board_Name);
            Board_Align = Database.Replace(Board_Align);
            Board_Body = Board_Body.Replace("'", "");
            // Board_Order and Board_id are converted to Int64 and written as bare numbers.
            // Non-numeric text throws before any SQL runs, and null becomes 0.
            string mySql = "update Board_Info set Board_Align='" + Board_Align + "' " +
                      ",Board_Name='" + Board_Name + "' " +
                      ",Board_Body='" + Board_Body + "'" +
                       ",Board_Order=" + Convert.ToInt64(Board_Order) +
                      " where Board_id=" + Convert.ToInt64(Board_id);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 根据ID删除一个指定的Board板块
        /// </summary>
        /// <param name="id">ID</param>
        public static void Delete(long id)
        {
            // The id is already a long, so it is joined in directly with no conversion step.
            string mySql = "delete from Board_Info where Board_id=" + id;
            Database.Execute(mySql);
        }
        /// <summary>
        /// 插入一个新的Board板块
        /// </summary>
        public static void insert(string Board_Name, string Board_Body, string Board_Order, string Board_Align)
        {
            Board_Name = Database.Replace(Board_Name);
            Board_Align = Database.Replace(Board_Align);
            // Replace is called on the body directly, so a null body throws
            // NullReferenceException.
            Board_Body = Board_Body.Replace("'", "");
            // Unlike in Update, the order is inserted here as a quoted string with its single
            // quotes doubled, not converted to Int64.
            string mySql = "insert into Board_Info(Board_Name,Board_Body,Board_Order,Board_Align) values('" + Board_Name + "','" + Board_Body + "','" + (Board_Order ?? "").Replace("'", "''") + "','" + Board_Align + "')";
            Database.Execute(mySql);
        }
	}
}
