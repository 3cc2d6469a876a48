/* Replaces the GeneXus runtime (GeneXus.Data, GeneXus.Data.ADO): a data store and its connection,
   on MariaDB through MySqlConnector. */
using GeneXus.Data.ADO;
using MySqlConnector;
namespace GeneXus.Data
{
   public interface IGxDataStore
   {
   }

   public class GxDataStore : IGxDataStore
   {
      public GxDataStore( string dbms, string connectionString )
      {
         Dbms = dbms;
         Connection = new GxConnection(this, connectionString);
      }

      public string Dbms { get; }

      public GxConnection Connection { get; }

      /* The last error's text */
      public string ErrDescription { get; internal set; }
   }
}

namespace GeneXus.Data.ADO
{
   public class GxConnection
   {
      private readonly GxDataStore dataStore ;
      private readonly MySqlConnectionStringBuilder settings ;
      internal MySqlConnection DbConnection ;

      internal GxConnection( GxDataStore dataStore, string connectionString )
      {
         this.dataStore = dataStore;
         settings = new MySqlConnectionStringBuilder(connectionString);
      }

      /* The database that the next connect selects, "" for none */
      public string Database
      {
         set { settings.Database = value; }
      }

      /* 0 when connected, else the error's number */
      public int FullConnect( )
      {
         Close();
         try
         {
            DbConnection = new MySqlConnection(settings.ConnectionString);
            DbConnection.Open();
            return 0;
         }
         catch ( MySqlException ex )
         {
            DbConnection = null;
            dataStore.ErrDescription = ex.Message;
            return ex.Number;
         }
      }

      internal void Close( )
      {
         if ( DbConnection != null )
            DbConnection.Close();
         DbConnection = null;
      }
   }
}
