// Workaround for the SQLite provider of Entity Framework 6 (System.Data.SQLite.EF6 1.0.115.5) on
// System.Data.SQLite 2.0.4: the constructor of its provider manifest calls
// SQLiteConnection.ParseConnectionString(string, bool, bool), which 2.0.4 no longer has
// (MissingMethodException inside "The provider did not return a ProviderManifest instance").
// This DbProviderServices hands everything on to the real SQLite EF6 provider and builds the
// real provider's manifest without that call. Web.config names it for "System.Data.SQLite.EF6".
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite.EF6;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Stubs
{
    public sealed class SQLiteProviderServices : DbProviderServices
    {
        public static readonly SQLiteProviderServices Instance = new SQLiteProviderServices();

        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly DbProviderServices Real =
            (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return Real.CreateCommandDefinition(providerManifest, commandTree);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return Real.GetProviderManifestToken(connection);
        }

        // What the real manifest's constructor does, with the token parsed here.
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            Type type = typeof(SQLiteProviderFactory).Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest", true);
            object manifest = FormatterServices.GetUninitializedObject(type);
            var xml = (XmlReader)type.GetMethod("GetProviderManifest", Any).Invoke(null, null);
            typeof(DbXmlEnabledProviderManifest).GetConstructor(Any, null, new[] { typeof(XmlReader) }, null)
                .Invoke(manifest, new object[] { xml });

            string token = (string)type.GetMethod("GetProviderManifestToken", Any).Invoke(null, new object[] { manifestToken });
            var options = new SortedList<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string option in token.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = option.IndexOf('=');
                options[(equals < 0 ? option : option.Substring(0, equals)).Trim()] = equals < 0 ? null : option.Substring(equals + 1).Trim();
            }
            type.GetMethod("SetFromOptions", Any).Invoke(manifest, new object[] { options });
            return (DbProviderManifest)manifest;
        }
    }
}
