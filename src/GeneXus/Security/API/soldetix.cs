/*
 * Checks the GAM security database and prints marker lines on the console, either as status
 * messages or on standard output. It first tries to connect, and retries without a database name
 * to tell a missing database apart from a server failure. If it connects, it reads the stored GAM
 * version through one cursor. The rows come back through one-element arrays that initialize hands
 * to the data store provider and that getResults fills.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.SqlTypes;
using System.EnterpriseServices;
using GeneXus.Configuration;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Application;
namespace GeneXus.Security.API {
   /// <summary>
   /// Runs soldetix inside a COM+ component without a transaction, and writes any exception to the
   /// event log instead of passing it to the caller.
   /// </summary>
   [System.EnterpriseServices.Transaction(System.EnterpriseServices.TransactionOption.NotSupported)]
   public class soldetixQC : ServicedComponent, IsoldetixQC
   {
      public void execute( )
      {
         try
         {
            new soldetix().execute();
         }
         catch( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus 18 U6 - Trunk", e);
         }
      }
   }

   public class soldetix : GXProcedure
   {
      /// <summary>
      /// A standalone run creates and owns its context, so cleanup closes its connections only in
      /// this case.
      /// </summary>
      public soldetix( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Gam");
         IsMain = true;
         context.SetDefaultTheme("Modern", false);
      }

      /// <summary>
      /// Shares the caller's context, and IsMain false leaves the caller's connections open on
      /// cleanup.
      /// </summary>
      public soldetix( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Gam");
      }

      public static int Main( string [] args )
      {
         try
         {
            // Config.ParseArgs takes the args by ref, so the args passed on are what remains after
            // parsing.
            Config.ParseArgs(ref args);
            return new soldetix().executeCmdLine(args);
         }
         catch( Exception e )
         {
            return GXUtil.HandleException(e, "soldetix", args);
         }
      }

      public int executeCmdLine( string[] args )
      {
         execute();
         return GX.GXRuntime.ExitCode ;
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Each outcome is a marker line: a failed connect stops the run before the version query.
      /// </summary>
      void executePrivate( )
      {
         try
         {
            GxDataStore dsGam = (GxDataStore)context.GetDataStore("GAM");
            int connectResult = dsGam.Connection.FullConnect();
            if ( connectResult != 0 )
            {
               // Clearing the database name connects to the server alone, so success here means
               // the server is reachable but the database is not there.
               dsGam.Connection.Database = "";
               connectResult = dsGam.Connection.FullConnect();
               if ( connectResult == 0 )
               {
                  Console.Out.WriteLine(">>DATABASE_DOES_NOT_EXIST");
                  return;
               }
               // Both connects failed, so the server itself could not be reached or refused the
               // login.
               Console.Out.WriteLine(">>SERVER_ERROR");
               Console.Error.WriteLine(dsGam.ErrDescription);
               return;
            }
         }
         catch( Exception e )
         {
            Console.Error.WriteLine("Unexpected exception: " + e.GetType().Name);
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine(e.StackTrace);
            return;
         }
         try
         {
            // A read failure, such as a missing table, is reported by the catch below as missing
            // GAM tables.
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         catch( Exception e )
         {
            context.StatusMessage( ">>GAM_TABLES_DO_NOT_EXIST");
            Console.Error.WriteLine( e.Message);
         }
         context.StatusMessage( context.GetMessage( ">>SUCCESS", ""));
         cleanup();
      }

      /// <summary>
      /// Prints the version from the first matching row, or "&gt;&gt;Version:0" when no row
      /// matches.
      /// </summary>
      protected void S111( )
      {
         returnInSub = false;
         AV10GXLvl50 = 0;
         /* Using cursor P00BU2 */
         pr_default.execute(0);
         // Status 101 marks that the cursor has no current row.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // After each fetch, getResults has placed the row's columns in slot 0 of these
            // buffers.
            A36SysParId = P00BU2_A36SysParId[0] ;
            A37SysParVal = P00BU2_A37SysParVal[0] ;
            // Records that a row was found, so the default version below is skipped.
            AV10GXLvl50 = 1 ;
            context.StatusMessage( StringUtil.Format( ">>Version:%1", StringUtil.Trim( A37SysParVal), "", "", "", "", "", "", "", ""));
            /* Exiting from a For First loop. */
            break;
         }
         pr_default.close(0);
         // Still 0 only when the loop body never ran, because the query returned no rows.
         if ( AV10GXLvl50 == 0 )
         {
            context.StatusMessage( ">>Version:0");
         }
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // One-element arrays act as output buffers that the provider fills row by row through
         // getResults.
         P00BU2_A36SysParId = new string[] {""} ;
         P00BU2_A37SysParVal = new string[] {""} ;
         A36SysParId = "";
         A37SysParVal = "";
         // The buffer arrays are listed in cursor order, so entry 0 receives the results of cursor
         // 0.
         pr_default = new DataStoreProvider(context, new soldetix__default(),
            new Object[][] {
                new Object[] {
               P00BU2_A36SysParId, P00BU2_A37SysParVal
               }
            }
         );
      }

      private short AV10GXLvl50 ;
      private string A36SysParId ;
      private string A37SysParVal ;
      private bool returnInSub ;
      private GeneXus.Data.IGxDataStore dsGAM ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P00BU2_A36SysParId ;
      private string[] P00BU2_A37SysParVal ;
   }

   public class soldetix__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the definitions are built once and then shared by every instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00BU2;
            prmP00BU2 = new Object[] {
            };
            // The query takes no parameters and selects only the row whose id is the fixed version
            // key.
            def= new CursorDef[] {
                new CursorDef("P00BU2", "SELECT [SysParId], [SysParVal] FROM gam.[SysPar] WITH (NOLOCK) WHERE [SysParId] = 'GAMVersion' ORDER BY [SysParId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00BU2, 1,GxCacheFrequency.OFF ,false,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 0 reads the id as at most 30 characters and the value as at most 254, into
               // buf[0] and buf[1].
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  return;
         }
      }

      /// <summary>
      /// Binds this helper's cursors to the GAM data store.
      /// </summary>
      public override string getDataStoreName( )
      {
         return "GAM";
      }

   }

}
