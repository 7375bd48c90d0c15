using System.Data.SQLite;
using System.Threading;
using logic;
using Xunit;

namespace tests
{
    /// <summary>The jobs of logic, each through WebProvider.Database as Web.config joins it.</summary>
    public class LogicTests : SiteDatabase
    {
        // Rows that are listed by date are put in a few milliseconds apart.
        private static void Later()
        {
            // Without the gap two rows could carry the same time, and then the newest-first order
            // the asserts expect would not be fixed.
            Thread.Sleep(15);
        }

        // Loads an item as another request would, on a thread of its own.
        private static void OnAnotherThread(ThreadStart load)
        {
            var thread = new Thread(load);
            thread.Start();
            // Join makes the caller wait, so the asserts after the call run only once the other
            // load has finished.
            thread.Join();
        }

        [Fact]
        public void AdminAccounts()
        {
            // The quote in the password must survive as typed: the check with "pw" below fails.
            Admin_Info.NewAdmin("boss", "p'w", "first");
            Assert.True(Admin_Info.CheckLogin("boss", "p'w"));
            Assert.False(Admin_Info.CheckLogin("boss", "pw"));
            Admin_Info.GetInfo("1");
            Assert.Equal("first", Admin_Info.Admin_ReadMe);
            Admin_Info.Update("1", "chief", "new", "second");
            Assert.True(Admin_Info.CheckLogin("chief", "new"));
            Admin_Info.delete("1");
            Assert.False(Admin_Info.CheckLogin("chief", "new"));
        }

        [Fact]
        public void AllTableReadsAndWritesOneColumn()
        {
            Menu_Info.insert("Home", "index.aspx", "1");
            AllTable.SetColoumnValue("Menu_Info", "Menu_ID", "1", "Menu_Order", "7");
            Assert.Equal("7", AllTable.GetColoumnValue("Menu_Info", "Menu_ID", "1", "Menu_Order"));
            // The key can be a text column, and a quote in the value comes back unchanged.
            AllTable.SetColoumnValue("Menu_Info", "Menu_Text", "Home", "Menu_Url", "it's.aspx");
            Assert.Equal("it's.aspx", AllTable.GetColoumnValue("Menu_Info", "Menu_Text", "Home", "Menu_Url"));
        }

        [Fact]
        public void Boards()
        {
            Board_Info.insert("News", "<b>it's</b>", "2", "left");
            Board_Info.insert("Links", "body", "1", "left");
            Board_Info.insert("Ads", "body", "1", "right");
            // IDs come back by their order value, lowest first: Links (1) before News (2). Ads is
            // on the right side, so it is left out.
            Assert.Equal(new object[] { "2", "1" }, Board_Info.GetBoard("left").ToArray());
            Board_Info.GetOneBoardInfo("1");
            // The assert reads item 1's body here, so each thread keeps what it loaded itself, and
            // a load on another thread does not overwrite it.
            OnAnotherThread(() => Board_Info.GetOneBoardInfo("2"));
            // The body comes back without its single quote, with the tags kept.
            Assert.Equal("<b>its</b>", Board_Info.Board_Body);
            Board_Info.Update("1", "News", "new", "0", "left");
            Assert.Equal(new object[] { "1", "2" }, Board_Info.GetBoard("left").ToArray());
            Board_Info.Delete(1);
            Assert.Equal(new object[] { "2" }, Board_Info.GetBoard("left").ToArray());
        }

        [Fact]
        public void AuthorProfile()
        {
            JianLi_Info.insert("Name", "Tom", "2");
            JianLi_Info.insert("Age", "30", "1");
            string info = JianLi_Info.ShowInfo();
            // Rows are listed by their order value, so Age (1) comes before Name (2).
            Assert.True(info.IndexOf("Age:</TD><TD>30") < info.IndexOf("Name:</TD><TD>Tom"));
            JianLi_Info.update("1", "Name", "Jerry", "3");
            JianLi_Info.getInfo("1");
            Assert.Equal("Jerry", JianLi_Info.Author_Body);
            Assert.Equal("3", JianLi_Info.Author_Order);
            JianLi_Info.delete("1");
            Assert.DoesNotContain("Jerry", JianLi_Info.ShowInfo());
        }

        [Fact]
        public void Links()
        {
            Assert.True(Link_Info.insert("Site", "a <i>site", "http://site", "", "pw", "a@b", "123", "0"));
            // The last argument is the logo flag, which GetInfo gives back as the number 1.
            Assert.True(Link_Info.insert("Logo", "a logo", "http://logo", "logo.gif", "pw", "a@b", "123", "1"));
            Assert.True(Link_Info.IsModity("Site"));
            Assert.False(Link_Info.IsModity("Other"));
            Assert.Equal("2", Link_Info.GetID("Logo"));
            Assert.True(Link_Info.GetLinkByName("Site"));
            Assert.Equal("http://site", Link_Info.LinkUrl);
            Link_Info.GetInfo("2");
            OnAnotherThread(() => Link_Info.GetInfo("1"));
            Assert.Equal(1, Link_Info.Link_IsLogo);
            Link_Info.GetLink();
            // The link text is HTML-encoded into the title attribute.
            Assert.Contains("title='a &lt;i&gt;site'>Site</a>", Link_Info.TextLink);
            Assert.Contains("src='logo.gif'", Link_Info.LogoLink);
            Assert.True(Link_Info.Update("1", "Site2", "pw", "", "b", "http://site2", "", "", "0"));
            Assert.False(Link_Info.GetLinkByName("Site"));
            Link_Info.delete("1");
            // A load of a deleted ID leaves the fields empty rather than holding the earlier row.
            Link_Info.GetInfo("1");
            Assert.Equal("", Link_Info.Link_Text);
            // A name with no row gives an empty ID, not an error.
            Assert.Equal("", Link_Info.GetID("Site2"));

            Assert.True(NewLink_Info.AddNewLink("Asked", "please", "http://asked", "", "pw", "a@b", "1"));
            Assert.Equal("Asked", AllTable.GetColoumnValue("NewLink_Info", "NewLink_ID", "1", "NewLink_Text"));
            // A request is deleted by its text, not by its ID.
            NewLink_Info.delete("Asked");
            Assert.Equal("", AllTable.GetColoumnValue("NewLink_Info", "NewLink_ID", "1", "NewLink_Text"));
        }

        [Fact]
        public void Menu()
        {
            Menu_Info.insert("Home", "index.aspx", "2");
            Menu_Info.insert("Notes", "notes.aspx", "1");
            // Links are ordered by their order value and joined by "&nbsp;|&nbsp;", with no
            // separator at either end.
            Assert.Equal("<a href='notes.aspx' >Notes</a>&nbsp;|&nbsp;<a href='index.aspx' >Home</a>", Menu_Info.GetMenu());
            Menu_Info.update("1", "Start", "default.aspx", "0");
            Menu_Info.OneMenu("1");
            Assert.Equal("default.aspx", Menu_Info.Menu_Url);
            Menu_Info.delete("2");
            Assert.Equal("<a href='default.aspx' >Start</a>", Menu_Info.GetMenu());
        }

        [Fact]
        public void Guestbook()
        {
            Message_Info.AddMessage("Ann", "first <b>", "1");
            Later();
            Message_Info.AddMessage("Bob", "hidden", "0");
            Later();
            Message_Info.AddMessage("Cy", "third", "true");
            Message_Info.AddMessage("Dan", "not a flag", "maybe");
            // Four adds give a total of three, and only the "1" and "true" rows are paged, so page
            // 3 of size 1 is empty.
            Assert.Equal("3", Message_Info.MessageTotal());
            string page1 = Message_Info.ShowMessage(1, 1), page2 = Message_Info.ShowMessage(2, 1);
            Assert.Contains("third", page1);
            Assert.DoesNotContain("first", page1);
            // Messages are paged newest first, and the body is HTML-encoded.
            Assert.Contains("first &lt;b&gt;", page2);
            Assert.Equal("", Message_Info.ShowMessage(3, 1));
            Message_Info.delete("1");
            // A non-numeric ID neither throws nor changes the total.
            Message_Info.delete("x");
            Assert.Equal("2", Message_Info.MessageTotal());
        }

        [Fact]
        public void NoteGroups()
        {
            Note_Group_Info.insert("Diary", "days", "2");
            Note_Group_Info.insert("Work", "jobs", "1");
            // Group IDs follow the order value, lowest first: Work (1) before Diary (2).
            Assert.Equal(new object[] { "2", "1" }, Note_Group_Info.GetAllGroupID().ToArray());
            Note_Group_Info.GetInfo(1);
            Assert.Equal("Diary", Note_Group_Info.GroupName);
            Assert.Equal(2, Note_Group_Info.Orders);
            Assert.Equal(2, Note_Group_Info.GetAllGroupInfo().Rows.Count);
            Note_Group_Info.update("1", "Diary", "days", "0");
            Assert.Equal(new object[] { "1", "2" }, Note_Group_Info.GetAllGroupID().ToArray());
            Note_Group_Info.delete("2");
            Note_Group_Info.GetInfo(2);
            Assert.Equal("", Note_Group_Info.GroupName);
        }

        [Fact]
        public void Notes()
        {
            Note_Info.insert("One", "hello world", "1");
            Later();
            Note_Info.insert("Two", "good night", "1");
            Later();
            Note_Info.insert("Three", "good day", "1");
            // No gap is needed here, because Elsewhere and Three make the newest two whichever is
            // stored first.
            Note_Info.insert("Elsewhere", "other group", "2");
            // Each call raises a counter of note 2 by one, which the assert on NoteTime, NoteEgg
            // and NoteFlower reads back as "1".
            Note_Info.AddTime(2);
            Note_Info.AddEgg(2);
            Note_Info.AddFlower(2);

            string newest = Note_Info.NewNineNote(2);
            Assert.Contains("Elsewhere", newest);
            Assert.DoesNotContain("Two", newest);
            Assert.Contains(">Two</a>", Note_Info.HotNote(1));
            Assert.DoesNotContain(">One</a>", Note_Info.HotNote(1));
            // This loads the newest note of group 1.
            Note_Info.GetOneNoteByGroup(1);
            Assert.Equal("Three", Note_Info.NoteName);
            Assert.Equal("3", Note_Info.GetGroupNoteTotal(1));
            // The arguments are group, page and page size: three notes at two a page put One alone
            // on page 2.
            string page1 = Note_Info.showNotes(1, 1, 2), page2 = Note_Info.showNotes(1, 2, 2);
            Assert.True(page1.Contains(">Three</a>") && page1.Contains(">Two</a>") && !page1.Contains(">One</a>"));
            Assert.True(page2.Contains(">One</a>") && !page2.Contains(">Two</a>"));
            Note_Info.GetOneNoteInfo(2);
            OnAnotherThread(() => Note_Info.GetOneNoteInfo(1));
            Assert.Equal(new[] { "1", "1", "1", "good night" }, new[] { Note_Info.NoteTime, Note_Info.NoteEgg, Note_Info.NoteFlower, Note_Info.NoteBody });
            Assert.Contains(">One</a>", Note_Info.Find("world"));
            Assert.Equal("", Note_Info.Find("nothing"));
            // The last argument moves note 2 into group 2, so group 1 drops to two notes.
            Note_Info.update("2", "Two", "renamed", "2");
            Assert.Equal("2", Note_Info.GetGroupNoteTotal(1));
            Note_Info.delete("2");
            Note_Info.GetOneNoteInfo(2);
            Assert.Equal("", Note_Info.NoteName);
        }

        [Fact]
        public void PublicContent()
        {
            // The About row is put in with plain SQL so that SetBody has a row to write to.
            using (var connection = new SQLiteConnection(WebProvider.Database.ConnectionString))
            using (var command = new SQLiteCommand("insert into Public_Info(Public_Name) values(@name)", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@name", "About");
                command.ExecuteNonQuery();
            }
            Public_Info.SetBody("it's me", "About");
            // SetBody swaps the straight quote for ‘, while UserPage_Info keeps it (see
            // UserPages).
            Assert.Equal("it‘s me", Public_Info.GetBody("About"));
        }

        [Fact]
        public void Software()
        {
            Soft_Info.insert("Editor", "1.0", "u1", "u2", "u3", "1MB", "Ann", "a@b", "e.png", "edits");
            Later();
            Soft_Info.insert("Player", "2.0", "u1", "", "", "2MB", "Bob", "b@c", "", "plays");
            Later();
            Soft_Info.insert("Viewer", "3.0", "u1", "", "", "3MB", "Cy", "c@d", "", "views");
            Soft_Info.AddTime(1);
            Soft_Info.AddEgg(1);
            Soft_Info.AddFlower(1);

            string newest = Soft_Info.NewNineSoft(2);
            Assert.True(newest.Contains("Viewer") && newest.Contains("Player") && !newest.Contains("Editor"));
            Assert.Contains(">Editor</a>", Soft_Info.HotSoft(1));
            Assert.Equal("3", Soft_Info.SoftTotal());
            // The arguments are page and page size, newest first.
            string page1 = Soft_Info.showSofts(1, 2), page2 = Soft_Info.showSofts(2, 2);
            Assert.True(page1.Contains(">Viewer</a>") && !page1.Contains(">Editor</a>"));
            Assert.True(page2.Contains(">Editor</a>") && !page2.Contains(">Player</a>"));
            Soft_Info.GetOneSoftInfo(1);
            OnAnotherThread(() => Soft_Info.GetOneSoftInfo(2));
            Assert.Equal(new[] { "1", "1", "1", "u3" }, new[] { Soft_Info.Soft_Time, Soft_Info.Soft_Egg, Soft_Info.Soft_Flower, Soft_Info.Soft_Url3 });
            // Find matches the author field as well as the name.
            Assert.Contains(">Player</a>", Soft_Info.Find("Bob"));
            Soft_Info.update("1", "Editor", "1.1", "u1", "", "", "1MB", "Ann", "a@b", "", "edits");
            Soft_Info.GetOneSoftInfo(1);
            Assert.Equal("1.1", Soft_Info.Soft_Version);
            Soft_Info.delete("1");
            Assert.Equal("2", Soft_Info.SoftTotal());
        }

        [Fact]
        public void UserPages()
        {
            UserPage_Info.insert("About", "it's me");
            UserPage_Info.insert("Links", "more");
            UserPage_Info.GetInfo("1");
            OnAnotherThread(() => UserPage_Info.GetInfo("2"));
            Assert.Equal("it's me", UserPage_Info.UserPage_Body);
            UserPage_Info.update("1", "About", "changed");
            UserPage_Info.GetInfo("1");
            Assert.Equal("changed", UserPage_Info.UserPage_Body);
            UserPage_Info.delete("1");
            UserPage_Info.GetInfo("1");
            Assert.Equal("", UserPage_Info.UserPage_Title);
        }
    }
}
