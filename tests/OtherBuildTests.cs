using System;
using Xunit;

/* The SQL Server and Oracle builds, with MariaDB standing in for their servers */
public class OtherBuildTests
{
   [Fact]
   public void SQLServer_check_prints_the_GAM_version_and_its_exit_code()
   {
      /* its statement reads gam.[SysPar]: the database gam */
      Tuple<int, string, string> run = Gam.Run("SQLServer", Gam.Make("gam", Gam.Row("18.6"), "SQLServer"));
      Assert.Equal(">>Version:18.6\n>>SUCCESS\n", run.Item2);
      Assert.Equal(0, run.Item1);
      // A missing settings file gives exit code 1 in this build too.
      Tuple<int, string, string> failed = Gam.Run("SQLServer", "/nonexistent.config");
      Assert.Equal(1, failed.Item1);
      Assert.Contains("FileNotFoundException", failed.Item2);
   }

   [Fact]
   public void Oracle_check_prints_the_GAM_version()
   {
      // The Oracle statements name SysPar with no schema, so any database name works here.
      Tuple<int, string, string> run = Gam.Run("Oracle", Gam.Make("soldetix_oracle", Gam.Row("3.0"), "Oracle"));
      Assert.Equal(">>Version:3.0\n>>SUCCESS\n", run.Item2);
      Assert.Equal(0, run.Item1);
   }
}
