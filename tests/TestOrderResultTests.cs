using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using WebProvider;
using Xunit;

namespace tests
{
    public class TestOrderResultTests : SiteDatabase
    {
        private static void AddResult(string order, string specialization, bool culture, string test, string antiBiotic, string parentTest = "P1")
        {
            // HMSEntities holds an Entity Framework connection string, and the inner SQLite string
            // is taken from it so that plain SQL can seed the table the API reads.
            string hms = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["HMSEntities"].ConnectionString).ProviderConnectionString;
            using (var connection = new SQLiteConnection(hms))
            using (var command = new SQLiteCommand(
                "insert into TestOrderResult(PKDocOrder, BranchName, OrderNo, OrderDate, P_Name, BirthDate, SpecializationName, ParentTestCode, " +
                "GroupPrint, GroupPrintMaster, UseComp, IsHeader, IsPositive, IsCulture, HeaderText, TestCode, AntiBioticNo, AntiBioticName, RowPartition) " +
                "values(@order, 'Main', 42, @orderDate, 'Sam', @birthDate, @specialization, @parentTest, 1, 2, 0, 1, 1, @culture, 7, @test, 3, @antiBiotic, 1)", connection))
            {
                command.Parameters.AddWithValue("@order", order);
                command.Parameters.AddWithValue("@orderDate", new DateTime(2024, 5, 1, 9, 30, 0));
                command.Parameters.AddWithValue("@birthDate", new DateTime(2000, 1, 1));
                command.Parameters.AddWithValue("@specialization", specialization);
                command.Parameters.AddWithValue("@culture", culture);
                command.Parameters.AddWithValue("@test", test);
                command.Parameters.AddWithValue("@antiBiotic", antiBiotic);
                command.Parameters.AddWithValue("@parentTest", parentTest);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static async Task<HttpResponseMessage> Get(string query)
        {
            var config = new HttpConfiguration();
            // Routes are registered as the site does, and the in-memory HttpServer answers without
            // a network.
            WebApiConfig.Register(config);
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/TestOrderResult" + query);
                request.Headers.Add("Origin", "http://example.org");
                return await client.SendAsync(request);
            }
        }

        [Fact]
        public async Task FetchTestOrderResult_GroupsTheOrdersResultsBySpecialization()
        {
            AddResult("D1", "Chemistry", false, "GLU", null);
            AddResult("D1", "Chemistry", false, "UREA", null);
            AddResult("D1", "Microbiology", true, null, "Penicillin");
            AddResult("D1", "Chemistry", false, "NA", null, "P2");
            // D2 belongs to another order, so it must not show up in the D1 answer.
            AddResult("D2", "Chemistry", false, "OTHER", null);

            HttpResponseMessage response = await Get("?PKDocOrder=D1");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("*", string.Join(",", response.Headers.GetValues("Access-Control-Allow-Origin")));
            var patient = (JObject)JArray.Parse(await response.Content.ReadAsStringAsync()).Single();
            Assert.Equal("Sam", (string)patient["P_Name"]);
            Assert.Equal(42, (int)patient["OrderNo"]);
            // The date is formatted as yyyy/MM/dd and the 09:30 time is dropped.
            Assert.Equal("2024/05/01", (string)patient["OrderDate"]);
            // The birth date is 1 January 2000, so the age in whole years is this year minus 2000
            // on every day of the year.
            Assert.Equal((DateTime.Today.Year - 2000).ToString(), (string)patient["FullAge"]);
            var specializations = (JArray)patient["Specializations"];
            Assert.Equal(2, specializations.Count);
            // GLU and UREA share parent test P1. The culture row goes under Cultures, never under
            // Tests.
            var chemistry = specializations[0]["ParentTests"][0];
            Assert.Equal("7", (string)chemistry["HeaderText"]);
            Assert.Equal(new[] { "GLU", "UREA" }, new[] { (string)chemistry["Tests"][0]["TestCode"], (string)chemistry["Tests"][1]["TestCode"] });
            Assert.Empty(chemistry["Cultures"]);
            // NA has parent test P2, so it forms a second parent group.
            Assert.Equal("NA", (string)specializations[0]["ParentTests"][1]["Tests"].Single()["TestCode"]);
            var microbiology = specializations[1]["ParentTests"][0];
            Assert.Equal("Penicillin", (string)microbiology["Cultures"].Single()["AntiBioticName"]);
            Assert.Empty(microbiology["Tests"]);
        }

        [Fact]
        public async Task FetchTestOrderResult_AnUnknownOrEmptyOrderIsNotFound()
        {
            AddResult("D1", "Chemistry", false, "GLU", null);
            foreach (string query in new[] { "?PKDocOrder=D9", "?PKDocOrder=" })
            {
                HttpResponseMessage response = await Get(query);
                Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
                // The body is a JSON string, and its leading space is part of the message.
                Assert.Equal("\" Patient with this PKDocOrder not found\"", await response.Content.ReadAsStringAsync());
            }
        }
    }
}
