/*
 * Runs soldetix on freshly made MariaDB databases and checks what it prints for each outcome.
 * CheckTests start soldetix.exe as its own process through Gam.Run and read its exit code, stdout
 * and stderr. CallerTests run dp_getgamversion and soldetixQC inside the test process, so they set
 * the static Config.ConfigFileName first; LoadDataStores reads that file.
 */
using System;
using System.IO;
using GeneXus.Configuration;
using Jalnora.Security.API.MySQL;
using Xunit;

public class CheckTests
{
   [Fact]
   public void Check_prints_the_GAM_version()
   {
      Tuple<int, string, string> run = Gam.Run("MySQL", Gam.Make("soldetix_version", Gam.Row("3.2.1")));
      Assert.Equal(">>Version:3.2.1\n>>SUCCESS\n", run.Item2);
      Assert.Equal(0, run.Item1);
   }

   [Fact]
   public void Check_outcomes()
   {
      Assert.Equal(">>Version:0\n>>SUCCESS\n", Gam.Run("MySQL", Gam.Make("soldetix_norow", Gam.Table)).Item2);
      // An empty sql makes the database but no SysPar table, and MariaDB's error reaches stderr.
      Tuple<int, string, string> notable = Gam.Run("MySQL", Gam.Make("soldetix_notable", ""));
      Assert.Equal(">>GAM_TABLES_DO_NOT_EXIST\n>>SUCCESS\n", notable.Item2);
      Assert.Contains("SysPar' doesn't exist", notable.Item3);
      // A null sql drops the database without making it again.
      Assert.Equal(">>DATABASE_DOES_NOT_EXIST\n", Gam.Run("MySQL", Gam.Make("soldetix_missing", null)).Item2);
      // The wrong password goes only into the settings file; the file is named db-password, so it
      // does not overwrite the one from the first test.
      Tuple<int, string, string> refused = Gam.Run("MySQL", Gam.Make("soldetix_version", Gam.Row("3.2.1"), "MySQL", "wrong"));
      Assert.Equal(">>SERVER_ERROR\n", refused.Item2);
      Assert.Contains("Access denied for user 'gam'", refused.Item3);
      // HandleException prints the exception to stdout and makes the exit code 1.
      Tuple<int, string, string> failed = Gam.Run("MySQL", "/nonexistent.config");
      Assert.Equal(1, failed.Item1);
      Assert.Contains("FileNotFoundException", failed.Item2);
   }
}

/* Other code that runs soldetix in its own process: what it prints is read from Console.Out */
public class CallerTests
{
   static string Printed( Action run )
   {
      TextWriter stdout = Console.Out;
      StringWriter printed = new StringWriter();
      Console.SetOut(printed);
      try
      {
         run();
      }
      finally
      {
         // Restored in finally, so a throwing run does not leave the console captured.
         Console.SetOut(stdout);
      }
      return printed.ToString();
   }

   [Fact]
   public void dp_getgamversion_runs_soldetix_in_the_callers_process()
   {
      Config.ConfigFileName = Gam.Make("soldetix_dp", Gam.Row("4.0"));
      Assert.Equal(">>Version:4.0\n>>SUCCESS\n", Printed(() => new dp_getgamversion().execute()));
   }

   [Fact]
   public void soldetixQC_runs_soldetix_and_keeps_its_errors()
   {
      Config.ConfigFileName = Gam.Make("soldetix_qc", Gam.Row("4.1"));
      Assert.Equal(">>Version:4.1\n>>SUCCESS\n", Printed(() => new soldetixQC().execute()));
      Config.ConfigFileName = "/nonexistent.config";
      Assert.Contains("FileNotFoundException", Printed(() => new soldetixQC().execute()));
   }
}
