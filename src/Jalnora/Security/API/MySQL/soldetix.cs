/*
 * Reports the GAM version stored in the SysPar table as marker lines such as ">>Version:..." and
 * ">>SUCCESS". Main strips "\config:" arguments and runs the procedure. soldetixQC does the same
 * for the queued COM+ path and sends exceptions to the event log. executePrivate first connects to
 * the GAM data store, and on failure retries without a database name to tell a missing database
 * from a server error. S111 then reads the GAMVersion row through the single cursor in
 * soldetix__default, whose results arrive in the buffers that initialize registers. cleanup closes
 * connections when this instance owns the context and then calls exitApplication.
 */
using System;
using System.Diagnostics;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.EnterpriseServices;
namespace Jalnora.Security.API.MySQL {
   /// <summary>
   /// NotSupported keeps this component out of any COM+ transaction context.
   /// </summary>
   [Transaction( TransactionOption.NotSupported )]
   public class soldetixQC : ServicedComponent, IsoldetixQC
   {
      /// <summary>
      /// The queued caller cannot receive exceptions, so they are logged here and printed to the
      /// console.
      /// </summary>
      public void execute( )
      {
         try
         {
            new soldetix().execute();
         }
         catch ( Exception ex )
         {
            /* Exit App With Error */
            GXUtil.SaveToEventLog( "GeneXus X Evolution 3 U13 - Tr", ex);
            System.Console.WriteLine( ex.ToString());
         }
      }
   }

   public class soldetix : GXProcedure
   {
      public static int Main( string[] args )
      {
         try
         {
            System.Collections.ArrayList margs = new System.Collections.ArrayList();
            // "\config:" is 8 characters, so Substring(8) keeps the file name. For example,
            // "\config:app.config" sets "app.config". All other arguments are kept in order.
            foreach (string arg in args)
               if ( arg.StartsWith( "\\config:") )
                  Config.ConfigFileName = arg.Substring(8);
               else 
                  margs.Add(arg);
            args = (string[])margs.ToArray(typeof(string));
            new soldetix().execute();
            // Exit code 0 after a normal run and 1 after any exception that reaches Main.
            System.Environment.ExitCode = 0;
            return System.Environment.ExitCode;
         }
         catch ( Exception ex )
         {
            /* Exit App With Error */
            GXUtil.SaveToEventLog( "GeneXus X Evolution 3 U13 - Tr", ex);
            System.Console.WriteLine( ex.ToString());
            System.Environment.ExitCode = 1;
            return System.Environment.ExitCode;
         }
      }

      public void executeCmdLine( string[] args )
      {
         execute();
      }

      public soldetix( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Standalone constructor: it owns a new context, so IsMain = true, and it also sets the
      /// "Modern" theme.
      /// </summary>
      public soldetix( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Modern");
      }

      public void release( )
      {
      }

      public void execute( )
      {
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         try
         {
            GxDataStore ds = (GxDataStore)context.GetDataStore("GAM");
            // FullConnect returns 0 on success. Any other value sends the code into the diagnostic
            // retry below.
            int result = ds.Connection.FullConnect();
            if ( result != 0)
            {
               /* Clear database name to prevent "USE db" */
               ds.Connection.Database = "";
               // If the server accepts a connection with no database selected, then the server is
               // reachable and only the configured database is missing. A second failure is
               // reported as a server error, with ds.ErrDescription written to stderr.
               result = ds.Connection.FullConnect();
               if ( result == 0)
               {
                  Console.Out.WriteLine( ">>DATABASE_DOES_NOT_EXIST");
                  return  ;
               }
               else
               {
                  Console.Out.WriteLine( ">>SERVER_ERROR");
                  Console.Error.WriteLine( ds.ErrDescription);
                  return  ;
               }
            }
         }
         catch ( Exception ex )
         {
            // Exceptions during the connection checks go to stderr as type, message and stack
            // trace, and the query is skipped.
            Console.Error.WriteLine( "Unexpected exception: " + ex.GetType().Name);
            Console.Error.WriteLine( ex.Message);
            Console.Error.WriteLine( ex.StackTrace);
            return  ;
         }
         try
         {
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               return  ;
            }
         }
         catch ( Exception ex )
         {
            // A failing query is reported as missing GAM tables, and execution then continues to
            // the ">>SUCCESS" message below.
            context.StatusMessage( ">>GAM_TABLES_DO_NOT_EXIST");
            Console.Error.WriteLine( ex.Message);
         }
         context.StatusMessage( context.GetMessage( ">>SUCCESS", ""));
         cleanup();
      }

      protected void S111( )
      {
         // AV12GXLvl50 records whether any row was read. It stays 0 when no GAMVersion row exists.
         AV12GXLvl50 = 0;
         /* Using cursor P00BU2 */
         pr_default.execute(0);
         // 101 is the cursor's end-of-data status. The break means at most one row is used. For
         // example, a SysParVal of "  2  " is trimmed and emitted as ">>Version:2".
         while ( (pr_default.getStatus(0) != 101) )
         {
            A36SysParId = P00BU2_A36SysParId[0];
            A37SysParVal = P00BU2_A37SysParVal[0];
            AV12GXLvl50 = 1;
            context.StatusMessage( StringUtil.Format( ">>Version:%1", StringUtil.Trim( A37SysParVal), "", "", "", "", "", "", "", ""));
            break;
         }
         pr_default.close(0);
         if ( AV12GXLvl50 == 0 )
         {
            // An absent GAMVersion row is reported as version 0, not as an error.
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
         // exitApplication runs after the connections are closed, whether or not IsMain is true.
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // These single-element arrays are the buffers that soldetix__default.getResults fills for
         // cursor 0. Slot 0 receives SysParId and slot 1 receives SysParVal.
         P00BU2_A36SysParId = new string[] {""} ;
         P00BU2_A37SysParVal = new string[] {""} ;
         A36SysParId = "";
         A37SysParVal = "";
         // The outer array is indexed by cursor number, so entry 0 pairs cursor P00BU2 with its
         // two column buffers.
         pr_default = new DataStoreProvider(context, new soldetix__default(),
            new Object[][] {
                new Object[] {
               P00BU2_A36SysParId, P00BU2_A37SysParVal
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV12GXLvl50 ;
      private string A36SysParId ;
      private string A37SysParVal ;
      private bool returnInSub ;
      private IGxDataStore dsGAM ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P00BU2_A36SysParId ;
      private string[] P00BU2_A37SysParVal ;
   }

   public class soldetix__default : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         Cursor[] cursors = new Cursor[1];
         cursors[0] = new ForEachCursor(def[0])
         ;
         return cursors;
      }

      /// <summary>
      /// The definitions are static and are built once, on the first getCursors call, and then
      /// shared by every instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00BU2;
            prmP00BU2 = new Object[] {
            };
            // The filter is a literal, so the parameter list is empty. The query returns only rows
            // whose SysParId is 'GAMVersion'.
            def = new CursorDef[] {
                new CursorDef("P00BU2", "SELECT `SysParId`, `SysParVal` FROM `SysPar` WHERE `SysParId` = 'GAMVersion' ORDER BY `SysParId` ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00BU2,1,GxCacheFrequency.OFF,false,true )
            };
         }
      }

      /// <summary>
      /// Copies the current row into the buffers registered for cursor 0. The lengths 30 and 254
      /// match the column sizes declared in syspar_bc__default.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  return;
         }
      }

      /// <summary>
      /// Left empty because cursor 0 takes no parameters.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
      }

      /// <summary>
      /// "GAM" selects the data store, so the query runs on the GAM connection that executePrivate
      /// checked.
      /// </summary>
      public string getDataStoreName( )
      {
         return "GAM";
      }

   }

}
