/*
 * Class fixture that deletes and rebuilds the SQLite file from MyRegent.sql beside the test
 * assembly, then fills LanguageOld with the rows the tests expect. Each Execute opens and disposes
 * its own connection, so every statement is finished before the next begins. This also lets a test
 * call Insert partway through.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Makes MyRegent.db3 where LanguageManager reads it, before any test calls the library.
    /// </summary>
    public class LanguageDatabase
    {
        // The same expression as LanguageManager's connection string.
        private static readonly string DatabaseFile = Application.StartupPath + @"\MyRegent.db3";

        public LanguageDatabase()
        {
            // File.Delete does nothing when the file is absent, so the first run works as well,
            // and later runs start without old rows.
            File.Delete(DatabaseFile);

            // The whole schema script goes to ExecuteNonQuery as a single command text.
            string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(LanguageDatabase).Assembly.Location), "MyRegent.sql"));
            Execute(schema);

            Insert("frmorder", "OrderNo", "Order No.");
            Insert("frmorder", "CustName", "Customer");
            // A null text becomes DBNull in Insert, storing SQL NULL for the Memo test.
            Insert("frmorder", "Memo", null);
            Insert("frmorder", "Qty", "QTY");
            Insert("frmcache", "OrderNo", "Order No.");
        }

        public void Insert(string moduleID, string id, string a)
        {
            // Parameters keep the values out of the SQL text. A null text is passed as
            // DBNull.Value because that is how ADO.NET writes NULL.
            Execute("INSERT INTO LanguageOld (ModuleID, ID, A) VALUES (@ModuleID, @ID, @A)",
                new SQLiteParameter("@ModuleID", moduleID), new SQLiteParameter("@ID", id), new SQLiteParameter("@A", (object)a ?? DBNull.Value));
        }

        private static void Execute(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("data source={0};version=3", DatabaseFile)))
            {
                conn.Open();
                using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                {
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
