using System;
using System.Collections;
using System.IO;
using logic;

namespace example
{
	/// <summary>
	/// 示例：在由网站结构新建的数据库中增加一个栏目和两篇随笔，显示最新随笔和搜索结果。
	/// 用法：example.exe [数据库所在的文件夹，默认新建一个临时文件夹]
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// The default folder gets a GUID in "N" format, 32 hex digits with no hyphens, so each
			// run starts fresh.
			string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Sets the folder that |DataDirectory| in connection strings points to. This must
			// happen before the first query.
			AppDomain.CurrentDomain.SetData("DataDirectory", folder);
			// The schema script runs only when the database file is absent, so reusing a folder
			// keeps its data.
			if (!File.Exists(Path.Combine(folder, "site.db")))
			{
				WebProvider.Database.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "site.sql")));
			}
			Console.WriteLine("database: " + Path.Combine(folder, "site.db"));

			Note_Group_Info.insert("Diary", "What happened today", "1");
			ArrayList groups = Note_Group_Info.GetAllGroupID();
			// The group just inserted is taken to be the last ID returned.
			string group = (string)groups[groups.Count - 1];
			Note_Info.insert("Spring", "The trees are green again.", group);
			Note_Info.insert("Rain", "It rained all day, so I read a book.", group);

			Console.WriteLine("Note_Info.NewNineNote(9):");
			Console.WriteLine(Note_Info.NewNineNote(9));
			Console.WriteLine("Note_Info.Find(\"book\"):");
			Console.WriteLine(Note_Info.Find("book"));
		}
	}
}
