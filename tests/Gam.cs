using System;
using System.Diagnostics;
using System.IO;
using MySqlConnector;

/* GAM databases made for a test on the MariaDB of localhost (user gam, password gam), and soldetix run on them as a user runs it */
static class Gam
{
   /// <summary>
   /// Widths 30 and 254 are the ones the helpers bind and read back.
   /// </summary>
   public const string Table = "CREATE TABLE SysPar(SysParId CHAR(30) PRIMARY KEY, SysParVal CHAR(254));";

   public static string Row( string version )
   {
      return Table + "INSERT INTO SysPar VALUES ('GAMVersion', '" + version + "');";
   }

   /* Makes the database anew (none when sql is null) and returns a settings file that names it */
   public static string Make( string db, string sql, string dbms = "MySQL", string password = "gam" )
   {
      using ( MySqlConnection c = new MySqlConnection("Server=localhost;User ID=gam;Password=gam") )
      {
         c.Open();
         // null drops the database only, so it is missing; "" makes it with no tables.
         string make = sql == null ? "" : "CREATE DATABASE " + db + "; USE " + db + "; " + sql;
         new MySqlCommand("DROP DATABASE IF EXISTS " + db + "; " + make, c).ExecuteNonQuery();
      }
      // The password is in the file name, so the wrong-password settings for soldetix_version
      // don't overwrite the right ones.
      string file = Path.Combine(Path.GetTempPath(), db + "-" + password + ".config");
      File.WriteAllText(file, "<configuration><connectionStrings><add name=\"GAM\" providerName=\"" + dbms
         + "\" connectionString=\"Server=localhost;Port=3306;Database=" + db + ";User ID=gam;Password=" + password + "\" /></connectionStrings></configuration>");
      return file;
   }

   /* mono soldetix.exe '\config:FILE' of the build's own exe: its exit code, stdout and stderr */
   public static Tuple<int, string, string> Run( string build, string config )
   {
      // From the test's output folder, four levels up, then soldetix/BUILD/bin/Debug/net48.
      string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../soldetix", build, "bin/Debug/net48/soldetix.exe");
      ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"\\config:" + config + "\"");
      start.UseShellExecute = false;
      start.RedirectStandardOutput = true;
      start.RedirectStandardError = true;
      using ( Process p = Process.Start(start) )
      {
         string output = p.StandardOutput.ReadToEnd();
         string error = p.StandardError.ReadToEnd();
         p.WaitForExit();
         return Tuple.Create(p.ExitCode, output, error);
      }
   }
}
