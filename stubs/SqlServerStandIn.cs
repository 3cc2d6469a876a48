/* Stand-in, not the GeneXus runtime: there is no SQL Server here, so MariaDB stands in for it. A SQL Server
   data store's statement is turned into what MariaDB reads: [name] quoting into `name`, and the WITH (NOLOCK)
   table hint dropped; "gam." then names the database gam. */
using System.Text.RegularExpressions;
namespace GeneXus.Data.NTier
{
   class SqlServerStandIn
   {
      internal static string ToMariaDB( string stmt )
      {
         return Regex.Replace(stmt, @"\[(\w+)\]", "`$1`").Replace(" WITH (NOLOCK)", "");
      }
   }
}
