/* Replaces the GeneXus runtime (GeneXus.Data.NTier, GeneXus.Data.NTier.ADO): the data stores that the
   settings name, and the cursors that run a helper's statements on them. */
using System;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Data.NTier.ADO;
using MySqlConnector;
namespace GeneXus.Data.NTier
{
   public class DataStoreUtil
   {
      /* Each <connectionStrings> entry of the settings is a data store: its name, its DBMS
         (providerName) and its connection string */
      public static void LoadDataStores( IGxContext context )
      {
         string file = Config.ConfigFileName ?? AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
         foreach ( XElement ds in XDocument.Load(file).Root.Element("connectionStrings").Elements("add") )
            ((GxContext)context).DataStores[(string)ds.Attribute("name")] = new GxDataStore((string)ds.Attribute("providerName"), (string)ds.Attribute("connectionString"));
      }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor );
      int getStatus( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider, IFieldGetter
   {
      private readonly IGxContext context ;
      private readonly IDataStoreHelper helper ;
      private readonly Object[][] buffers ;
      private readonly int[] status ;
      private MySqlDataReader reader ;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         status = new int[buffers.Length];
      }

      /* Runs the cursor's statement and fetches its first row into the cursor's buffers; a statement's error reaches the caller */
      public void execute( int cursor )
      {
         GxDataStore ds = (GxDataStore)context.GetDataStore(helper.getDataStoreName());
         string stmt = ((Cursor)helper.getCursors()[cursor]).Def.Statement;
         if ( ds.Dbms == "SQLServer" )
            stmt = SqlServerStandIn.ToMariaDB(stmt);
         using ( reader = new MySqlCommand(stmt, ds.Connection.DbConnection).ExecuteReader() )
         {
            status[cursor] = reader.Read() ? 0 : 101;
            if ( status[cursor] == 0 )
               helper.getResults(cursor, this, buffers[cursor]);
         }
      }

      /* 101 when there is no row */
      public int getStatus( int cursor )
      {
         return status[cursor];
      }

      /* The reader is closed once execute has fetched the row */
      public void close( int cursor )
      {
      }

      /* column is 1-based; the value is padded to the field's length */
      public string getString( int column, int length )
      {
         return Convert.ToString(reader.GetValue(column - 1)).PadRight(length);
      }
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      string getDataStoreName( );
   }

   public class DataStoreHelperBase
   {
      public virtual string getDataStoreName( )
      {
         return "Default";
      }
   }

   public interface IFieldGetter
   {
      string getString( int column, int length );
   }

   public interface IFieldSetter
   {
   }

   public interface ICursor
   {
   }

   public class Cursor : ICursor
   {
      public Cursor( CursorDef def )
      {
         Def = def;
      }

      public CursorDef Def { get; }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def)
      {
      }
   }

   [Flags]
   public enum GxErrorMask
   {
      GX_NOMASK = 0,
      GX_MASKLOOPLOCK = 1
   }

   public enum GxCacheFrequency
   {
      OFF = 0
   }
}

namespace GeneXus.Data.NTier.ADO
{
   public class CursorDef
   {
      public CursorDef( string name, string stmt, bool flag3, GxErrorMask errMask, bool flag5, IDataStoreHelper helper, Object[] parms, int fetchSize, GxCacheFrequency cacheFrequency, bool flag10, bool flag11 )
      {
         Statement = stmt;
      }

      public string Statement { get; }
   }
}
