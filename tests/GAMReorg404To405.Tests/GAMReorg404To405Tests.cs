/*
 * Runs the reorganization and the two AppPrmName redundancy procedures against a SQLite gam.db
 * built from gam404.sql, then checks the returned log, Environment.ExitCode and the resulting
 * schema with direct SQLite queries. Each test first calls NewDatabase, which moves into this
 * instance's temporary folder, rebuilds gam.db there and clears GXReorganization's static log.
 * Query opens gam.db relative to the current directory, so it only reaches the test's database
 * after NewDatabase. Dispose puts back the working directory, the static log and arguments, and
 * the exit code, because these are process-wide and would otherwise carry into the next test; that
 * shared state is also why parallel runs are disabled.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using GeneXus.Reorg;
using Jalnora.Security.API;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs in a temporary folder holding its own gam.db, made from stubs/gam404.sql.
public class GAMReorg404To405Tests : IDisposable
{
   /// <summary>
   /// Tables whose record counts open the log, in this order; the tests build the expected count
   /// lines from gam.db in the same order.
   /// </summary>
   static readonly string[] CountedTables = { "Repository", "Session", "SecurityPolicy", "SessionHistory", "User", "EventSuscription" };
   readonly string home = Directory.GetCurrentDirectory();
   /// <summary>
   /// xUnit creates a new instance for each test, so each test gets its own folder.
   /// </summary>
   readonly string folder = Directory.CreateTempSubdirectory("gam").FullName;

   public void Dispose( )
   {
      // Leave the folder before deleting it, since a folder that is the current directory cannot
      // be deleted on every platform.
      Directory.SetCurrentDirectory(home);
      Directory.Delete(folder, true);
      GXReorganization.Reset();
      GXReorganization.Arguments = new string[0];
      Environment.ExitCode = 0;
   }

   void NewDatabase( string change = "" )
   {
      Directory.SetCurrentDirectory(folder);
      // Deleting first lets a test call NewDatabase twice and start over, as the refusal test
      // does.
      File.Delete("gam.db");
      GXReorganization.Reset();
      // The change runs in the same batch right after the script, e.g. an extra index or table
      // that reshapes the 404 database.
      Query(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gam404.sql")) + change);
   }

   /// <summary>
   /// Pooling=False releases the file when the connection is disposed, so File.Delete and
   /// Directory.Delete can remove it; a NULL or missing result becomes "" through Convert.ToString.
   /// </summary>
   static string Query( string sql )
   {
      using SqliteConnection connection = new SqliteConnection("Data Source=gam.db;Pooling=False");
      connection.Open();
      using SqliteCommand command = connection.CreateCommand();
      command.CommandText = sql;
      return Convert.ToString(command.ExecuteScalar());
   }

   /// <summary>
   /// All CREATE statements joined, used to show that a run left the schema untouched.
   /// </summary>
   static string Schema( ) => Query("SELECT group_concat(sql, ';') FROM sqlite_master");

   /// <summary>
   /// Gives "name type" pairs in column order, e.g. "SesIdToken lvarchar(4096)", so EndsWith checks
   /// that new columns come last.
   /// </summary>
   static string Columns( string table ) => Query($"SELECT group_concat(name || ' ' || type, ', ') FROM pragma_table_info('{table}')");

   /// <summary>
   /// IS NOT counts a NULL copy against a non-NULL AppPermission name as stale, as well as a
   /// differing name.
   /// </summary>
   static string StaleNames( string table ) =>
      Query($"SELECT COUNT(*) FROM {table} R JOIN AppPermission P USING (RepId, AppId, AppPrmGUID) WHERE R.AppPrmName IS NOT P.AppPrmName");

   [Fact]
   public void UpgradesA404DatabaseTo405( )
   {
      // The extra ISESUSER index on UserGUID alone must come out of the run covering UserGUID and
      // RepId, checked at the end.
      NewDatabase("CREATE INDEX ISESUSER ON Session (UserGUID);");
      // Read before and after the run to show that changing these columns to INT keeps their
      // values.
      const string Timeouts = "SELECT group_concat(RepUserSessionCacheTimeout || ',' || RepUserTimeToUnblock || ',' || RepUserRecPwdKeyTimeOut || ',' || RepUserActTimeOut"
         + " || ',' || SecPolFrecMinChangePwd || ',' || SecPolSesTimeOut, ';') FROM Repository JOIN SecurityPolicy USING (RepId)";
      string timeouts = Query(Timeouts);
      string[] counts = CountedTables.Select(t => $"Records in table {t}: {Query($"SELECT COUNT(*) FROM {t}")}").ToArray();

      ArrayList log = new reorganization().execute();

      // The first six entries are the record counts, in CountedTables order.
      Assert.Equal(counts, log.Cast<string>().Take(6));
      Assert.Equal(new[] { "Updating table Repository", "Updating table Session", "Updating table SecurityPolicy", "Updating table SessionHistory",
         "Updating table User", "Creating table SysConnectionConfig", "Updating table EventSuscription", "Reorganization completed successfully." }, log.Cast<string>().Skip(6));
      Assert.Equal(0, Environment.ExitCode);
      Assert.Equal(timeouts, Query(Timeouts));
      // Six columns typed INT across the two tables, as many as the timeout columns read above.
      Assert.Equal("6", Query("SELECT COUNT(*) FROM (SELECT type FROM pragma_table_info('Repository') UNION ALL SELECT type FROM pragma_table_info('SecurityPolicy')) WHERE type = 'INT'"));
      Assert.EndsWith("SesEndedByOtherLogin BOOLEAN, SesOTPExpire DATETIME, SesOTP varchar(250), SesIdToken lvarchar(4096)", Columns("Session"));
      Assert.EndsWith("SesHisEndedByOtherLogin BOOLEAN, SesHisIdToken lvarchar(4096)", Columns("SessionHistory"));
      Assert.EndsWith("UserLastFailedLoginAttempt DATETIME, UserFailedLoginAttempts SMALLINT, UserOTPFailedAttempts SMALLINT, UserOTPLastDateRequestCode DATE, "
         + "UserOTPDailyNumberCodes SMALLINT, UserOTPLastLockedDate DATETIME, UserOTPNumberLocked SMALLINT, UserEnableTwoFactorAuth BOOLEAN", Columns("User"));
      Assert.StartsWith("SysConnCfgKey CHAR(40)", Columns("SysConnectionConfig"));
      // sql IS NOT NULL leaves out SQLite's automatic indexes; the order is by table descending,
      // then by name.
      Assert.Equal("ISESOPESYS,ISESUSER,USESPARENTTOKENUSERSTS,USESREFRESHTOKEN,USESREPPARENTTOKENUSERSTS,USESSIONUSEROTPCODE,USESTOKEN,USESUSERAPPPARENT,UEVENTSUSCRIPTION",
         Query("SELECT group_concat(name) FROM (SELECT name FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL ORDER BY tbl_name DESC, name)"));
      Assert.Contains("(UserGUID ,RepId )", Query("SELECT sql FROM sqlite_master WHERE name = 'ISESUSER'"));
   }

   [Fact]
   public void RefusesADatabaseThatHasA405ColumnOrTable( )
   {
      NewDatabase();
      // The first run brings the database to the new columns; the second must then refuse it, with
      // Reset so its log stands alone.
      new reorganization().execute();
      GXReorganization.Reset();
      string schema = Schema();

      ArrayList log = new reorganization().execute();

      Assert.Equal(new[] { "Column SesEndedByOtherLogin already exists in table Session.", "Reorganization failed." }, log.Cast<string>());
      Assert.Equal(1, Environment.ExitCode);
      // An unchanged schema shows the refusal came before any block ran.
      Assert.Equal(schema, Schema());

      // A 404 database with only the new table added is refused as well, and Session gets no new
      // column.
      NewDatabase("CREATE TABLE SysConnectionConfig (SysConnCfgKey CHAR(40));");
      log = new reorganization().execute();

      Assert.Equal(new[] { "Table SysConnectionConfig already exists.", "Reorganization failed." }, log.Cast<string>());
      Assert.DoesNotContain("SesEndedByOtherLogin", Columns("Session"));
   }

   [Fact]
   public void AFailingBlockStopsTheRunAndKeepsTheBlocksBeforeIt( )
   {
      // This EventSuscription lacks EveSusDsc, so its update block fails after the earlier blocks
      // have run.
      NewDatabase("DROP TABLE EventSuscription; CREATE TABLE EventSuscription (EveSusId CHAR(40) NOT NULL PRIMARY KEY, RepId INTEGER NOT NULL, EveSusEntity VARCHAR(60), EveSusStatus CHAR(1));");

      ArrayList log = new reorganization().execute();

      // The failing block's heading, the SQLite error text, then the failure line.
      Assert.Equal(new[] { "Updating table EventSuscription", "SQLite Error 1: 'no such column: EveSusDsc'.", "Reorganization failed." }, log.Cast<string>().TakeLast(3));
      Assert.Equal(1, Environment.ExitCode);
      // The table created by an earlier block stays in the database.
      Assert.Equal("1", Query("SELECT COUNT(*) FROM sqlite_master WHERE name = 'SysConnectionConfig'"));
      Assert.Contains("UserEnableTwoFactorAuth", Columns("User"));
   }

   [Fact]
   public void OnlyRecordCountCountsAndChangesNothing( )
   {
      // A fifth User row, so the count of 5 checked below comes from the current data.
      NewDatabase("INSERT INTO User VALUES ('user-5', 2, 'dan');");
      GXReorganization.Arguments = new[] { "-onlyrecordcount" };
      string[] counts = CountedTables.Select(t => $"Records in table {t}: {Query($"SELECT COUNT(*) FROM {t}")}").ToArray();
      string schema = Schema();

      ArrayList log = new reorganization().execute();

      // Only the six counts and the success line, with no block headings.
      Assert.Equal(counts.Append("Reorganization completed successfully."), log.Cast<string>());
      Assert.Contains("Records in table User: 5", log.Cast<string>());
      Assert.Equal(schema, Schema());
   }

   [Fact]
   public void UserAppPrmLoadRedundancyCopiesAppPrmName( )
   {
      NewDatabase();
      // Kept to show that the user procedure leaves RoleAppPrm as it was.
      string roles = Query("SELECT group_concat(AppPrmName) FROM RoleAppPrm");

      new userappprmloadredundancy().execute();

      Assert.Equal("0", StaleNames("UserAppPrm"));
      Assert.Equal("Read,Write,Report,Admin", Query("SELECT group_concat(AppPrmName) FROM UserAppPrm"));
      Assert.Equal(roles, Query("SELECT group_concat(AppPrmName) FROM RoleAppPrm"));
   }

   [Fact]
   public void RoleAppPrmLoadRedundancyCopiesAppPrmName( )
   {
      NewDatabase();
      string users = Query("SELECT group_concat(AppPrmName) FROM UserAppPrm");

      new roleappprmloadredundancy().execute();

      Assert.Equal("0", StaleNames("RoleAppPrm"));
      Assert.Equal("Read,Write,Report,Admin", Query("SELECT group_concat(AppPrmName) FROM RoleAppPrm"));
      Assert.Equal(users, Query("SELECT group_concat(AppPrmName) FROM UserAppPrm"));
   }
}
