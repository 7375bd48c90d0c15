/*
 * Handles the Note_Info table of notes. Each note has a title, a body, a group id, a date and
 * counters for views (Note_Time), eggs and flowers. Back-end methods add, change and remove notes.
 * Front-end methods build HTML tables for the newest notes, the most viewed notes, one group's
 * page of notes and a keyword search, or they load a single note into thread-static fields for the
 * page to read on the same thread. AddTime, AddEgg and AddFlower each raise a counter by one
 * inside the SQL statement.
 */
using System;
using System.Data;
using WebProvider;
namespace logic
{
	/// <summary>
	/// Note_Info 的摘要说明。
	/// </summary>
	public class Note_Info
	{
        /// <summary>
        /// These are per-thread values. GetOneNoteByGroup fills only NoteName, NoteID and NoteDate,
        /// while GetOneNoteInfo fills all eight.
        /// </summary>
        [ThreadStatic]
        public static string NoteName;
        [ThreadStatic]
        public static string NoteDate;
        [ThreadStatic]
        public static string NoteID;
        [ThreadStatic]
        public static string NoteGroupID;
        [ThreadStatic]
        public static string NoteBody;
        [ThreadStatic]
        public static string NoteEgg;
        [ThreadStatic]
        public static string NoteFlower;
        [ThreadStatic]
        public static string NoteTime;
		public Note_Info()
		{
			
		}
        #region 后台方法
        /// <summary>
        /// 删除随笔
        /// </summary>
        /// <param name="Note_ID">随笔ID</param>
        public static void delete(string Note_ID)
        {
            // A null id becomes 0, and non-numeric text throws before the delete runs.
            string mySql = "delete from Note_Info where Note_ID=" + Convert.ToInt64(Note_ID);
            Database.Execute(mySql);
        }
        /// <summary>
        /// 新增随笔
        /// </summary>
        public static void insert(string Note_Title, string Note_Body, string Note_Group_ID)
        {
            // Single quotes in the body are dropped. Single quotes in the title are swapped for a
            // typographic left quotation mark. A null title or body throws here.
            Note_Body = Note_Body.Replace("'", "");
            Note_Title = Note_Title.Replace("'", "‘");
            // The group id is converted to Int64 and written unquoted, so it must be numeric text.
            string mySql = "insert into Note_Info(Note_Title,Note_Body,Note_Group_ID) values('" + Note_Title + "','" + Note_Body + "'," + Convert.ToInt64(Note_Group_ID) + ")";
            Database.Execute(mySql);
        }
        /// <summary>
        /// 修改随笔
        /// </summary>
        /// <param name="Note_ID">随笔ID</param>
        public static void update(string Note_ID, string Note_Title, string Note_Body, string Note_Group_ID)
        {
            Note_Body = Note_Body.Replace("'", "");
            Note_Title = Note_Title.Replace("'", "‘");
            // Both ids are converted to Int64, so a non-numeric value throws before the update is
            // sent.
            string mySql = "update Note_Info set Note_Title='" + Note_Title + "',Note_Body='" + Note_Body + "',Note_Group_ID=" + Convert.ToInt64(Note_Group_ID) + " where Note_ID=" + Convert.ToInt64(Note_ID);
            Database.Execute(mySql);
        }
        #endregion

        #region 前台方法

        /// <summary>
        /// 最新9篇随笔
        /// </summary>
        /// <param name="account">提取的数量</param>
        public static String NewNineNote(int account)
        {
            string show = "<TABLE class='UserLink' id='Table2' borderColor='#669933' cellSpacing='0' cellPadding='5' width='100%' borderColorLight='#ffffff' border='1'>";

            // account is an int and goes straight into TOP. Sorting by Note_Date descending puts
            // the newest notes first.
            string mySql = "select top " + account + " * From Note_Info order by Note_Date desc";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            int i = 1;
            foreach (DataRow myRow in mydt.Rows)
            {
                // i counts up from 1 to pick a numbered image for each row, so the first row shows
                // n1.gif and the second shows n2.gif.
                show += "<tr><TD style='WIDTH: 12px'><IMG src='images/number/n" + i + ".gif'></td>";
                show += "<TD style='WIDTH: 268px'><a href='OneNote.aspx?NoteId=" + Convert.ToString(myRow["Note_Id"]) + "'>" + Convert.ToString(myRow["Note_Title"]) + "</a></TD>";
                // The date goes through Web_Public.FormatDate before display. The title is
                // inserted as stored.
                show += "<TD style='WIDTH: 90px'>" + Web_Public.FormatDate(Convert.ToString(myRow["Note_Date"])) + "</td></tr>";
                i++;
            }
            show += "</table>";
            return show;
        }
        /// <summary>
        /// 热门随笔tag
        /// </summary>
        /// <param name="account">提取的数量</param>
        public static string HotNote(int account)
        {
            string show = "<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink'>";
            // Note_Time is the view counter that AddTime raises, so this lists the most viewed
            // notes first, taking at most account rows.
            string mySql = "select top " + account + " Note_ID,Note_Title From Note_Info order By Note_Time desc";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                show += "<TR><TD style='WIDTH: 10px'><IMG src='images/birth/z7.gif'></TD>";
                show += "<TD style='WIDTH: 190px'><FONT face='宋体'><a href='OneNote.aspx?NoteID=" + Convert.ToString(myRow["Note_ID"]) + "'>" + Convert.ToString(myRow["Note_Title"]) + "</a></FONT></TD></tr>";
            }
            show += "</table>";
            return show;
        }
        /// <summary>
        /// 读取栏目下最新的一篇日志
        /// </summary>
        public static void GetOneNoteByGroup(long id)
        {
            NoteName = "";
            NoteDate = "";
            NoteID = "";
            // TOP 1 with Note_Date descending picks the newest note in the group. An empty group
            // leaves the three fields as empty strings.
            string mySql = "select top 1 * From Note_Info  where Note_Group_ID=" + id + " order by Note_Date desc";
            DataTable mydt = Database.ExecuteDataTable(mySql);
            foreach (DataRow myRow in mydt.Rows)
            {
                NoteName = Convert.ToString(myRow["Note_Title"]);
                NoteID = Convert.ToString(myRow["Note_ID"]);
                NoteDate = Convert.ToString(myRow["Note_Date"]);
            }

        }
        /// <summary>
        /// 读取栏目下日志总数
        /// </summary>
        public static string GetGroupNoteTotal(long id)
        {
            // The count comes back as the text ExecuteOne returns, not as a number.
            string mySql = "select count(*) from Note_Info Where Note_Group_ID=" + id;
            return Database.ExecuteOne(mySql);
        }
        /// <summary>
        /// 指定范围内的笔记列表
        /// </summary>
        /// <param name="Group_ID">栏目ID</param>
        /// <param name="Page">页码</param>
        /// <param name="Count">个数</param>
        public static string showNotes(long Group_ID, long Page, long Count)
        {
            string show = "<TABLE id='Table2' borderColor='#0000ff' cellSpacing='0' borderColorDark='#ffffff' cellPadding='2' width='100%' border='1'> <tr><td colspan='4' bgColor='mintcream' height='25'><TABLE id='Table3' cellSpacing='0' cellPadding='0' width='100%' border='0'><TR><TD style='WIDTH: 21px' width='21'><FONT face='宋体'></FONT></TD><TD style='WIDTH: 353px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>主题</FONT></TD><TD style='WIDTH: 46px' align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>人气</FONT></TD><TD align='center'><FONT face='宋体' style='FONT-SIZE: 15px; COLOR: #6699ff'>最后更新</FONT></TD></TR></TABLE></td></tr>";
            string sql, sql1;
            // Skips the notes of earlier pages. The inner query takes the first (Page - 1) * Count
            // ids by date, and the outer query takes the next Count rows that are not among them.
            // For Page 3 and Count 10, the inner TOP is 20 and the result is notes 21 to 30. Page
            // 1 gives TOP 0, so nothing is excluded.
            sql1 = "select top " + (Page - 1) * Count + " Note_ID From Note_Info Where Note_Group_ID=" + Group_ID + " order by Note_Date desc ";
            sql = "select top " + Count + " * From Note_Info Where Note_Group_ID=" + Group_ID + " and (Note_ID not in ( " + sql1 + " )) order by  Note_Date desc";
            System.Data.DataTable table = Database.ExecuteDataTable(sql);
            foreach (System.Data.DataRow row in table.Rows)
            {
                // Each row shows the title link, the Note_Time view count and the raw Note_Date;
                // unlike in NewNineNote, the date does not go through FormatDate.
                show += "<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/folder.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneNote.aspx?NoteID=" + Convert.ToString(row["Note_ID"]) + "'>" + Convert.ToString(row["Note_Title"]) + "</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>" + Convert.ToString(row["Note_Time"]) + "</FONT></TD><TD width='150' align='center'><FONT face='宋体'>" + Convert.ToString(row["Note_Date"]) + "</FONT></TD></TR>";
            }
            show += "</TABLE>";
            return show;
        }
        /// <summary>
        /// 读取指定日志的相关信息
        /// </summary>
        public static void GetOneNoteInfo(long id)
        {
            // All eight fields are cleared first, so an id with no row leaves empty strings.
            NoteName = "";
            NoteBody = "";
            NoteID = "";
            NoteDate = "";
            NoteEgg = "";
            NoteFlower = "";
            NoteTime = "";
            NoteGroupID = "";
            string mySql = "select * From Note_Info where Note_id=" + id;
            DataTable mydt = Database.ExecuteDataTable(mySql);
            // Every value is read with Convert.ToString, so counters and the group id come back as
            // text.
            foreach (DataRow myRow in mydt.Rows)
            {
                NoteID = Convert.ToString(myRow["Note_ID"]);
                NoteBody = Convert.ToString(myRow["Note_Body"]);
                NoteName = Convert.ToString(myRow["Note_Title"]);
                NoteDate = Convert.ToString(myRow["Note_Date"]);
                NoteEgg = Convert.ToString(myRow["Note_Egg"]);
                NoteFlower = Convert.ToString(myRow["Note_Flower"]);
                NoteTime = Convert.ToString(myRow["Note_Time"]);
                NoteGroupID = Convert.ToString(myRow["Note_Group_ID"]);
            }

        }

        /// <summary>
        /// 增加游览次数
        /// </summary>
        public static void AddTime(long id)
        {
            // The database does the increment in one UPDATE, so this code never reads the old
            // value. An id with no row changes nothing.
            string mySql = "update Note_Info set Note_Time=Note_Time+1 where Note_id=" + id;
            Database.Execute(mySql);
        }
        /// <summary>
        /// 增加金蛋
        /// </summary>
        public static void AddEgg(long id)
        {
            // Same single-statement increment as AddTime, applied to Note_Egg.
            string mySql = "update Note_Info set Note_Egg=Note_Egg+1 where Note_id=" + id;
            Database.Execute(mySql);
        }
        /// <summary>
        /// 增加鲜花
        /// </summary>
        public static void AddFlower(long id)
        {
            // Same single-statement increment as AddTime, applied to Note_Flower.
            string mySql = "update Note_Info set Note_Flower=Note_Flower+1 where Note_id=" + id;
            Database.Execute(mySql);
        }
        /// <summary>
        /// 搜索返回html
        /// </summary>
        /// <param name="key">关键词</param>
        public static string Find(string key)
        {
            key = Database.Replace(key);
            string sql, Result1, Result2, Result;
            // The key goes through Database.Replace and is then placed between % wildcards, so it
            // matches anywhere in the title or body. Results come newest first.
            sql = "select * From Note_Info where (Note_Title like '%" + key + "%') or (Note_Body like '%" + key + "%') order by Note_Date desc";
            Result1 = "<TABLE id='Table2' cellSpacing='0' cellPadding='4' width='100%' border='1' borderColor='#ffcccc' borderColorDark='#ffffff' class='UserLink' align='center'><tr><td colspan=4>满足条件的心情日记</td></tr>";
            Result2 = "</table>";
            Result = "";
            DataTable mydt = Database.ExecuteDataTable(sql);
            foreach (DataRow myRow in mydt.Rows)
            {
                Result += "<TR><TD width='20' style='HEIGHT: 24px'><FONT face='宋体'><IMG src='images/Default/folder.gif'></FONT></TD><TD style='HEIGHT: 24px' width='368'><FONT face='宋体'><a href='OneNote.aspx?NoteID=" + Convert.ToString(myRow["Note_ID"]) + "'>" + Convert.ToString(myRow["Note_Title"]) + "</a></FONT></TD><TD width='40' align='center'><FONT face='宋体'>" + Convert.ToString(myRow["Note_Time"]) + "</FONT></TD><TD width='150' align='center'><FONT face='宋体'>" + Convert.ToString(myRow["Note_Date"]) + "</FONT></TD></TR>";
            }
            // No matching rows returns an empty string rather than a table with only its header
            // row, so a caller can tell that nothing was found.
            if (Result == "")
            {
                return "";
            }
            else
            {

                return Result1 + Result + Result2;
            }
        }
        #endregion
	}
}
