/*
 * Reads the GAM version from the SysPar table of the GAM data store and reports the outcome
 * through status messages and console output, using markers such as >>DATABASE_DOES_NOT_EXIST,
 * >>SERVER_ERROR, >>Version: and >>SUCCESS. soldetix first checks that it can connect. It then
 * runs its one cursor, defined in soldetix__default, and the row lands in single-element buffer
 * arrays that initialize binds to the provider. dp_getgamversion starts soldetix by class name
 * inside its own context, and soldetixQC runs it as a queued serviced component reached through
 * IsoldetixQC. initialize must run before the cursor is used, and execute ensures this.
 */
using System;
using GeneXus.Application;
using System.Collections;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;

using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace Jalnora.Security.API.Oracle
{
	public class soldetix : GXProcedure
	{
		/// <summary>
		/// Command-line entry point: an argument starting with \config: names the configuration
		/// file, taken as the text after its 8-character prefix, so "\config:app.config" gives
		/// "app.config". Returns 0 on success and 1 after logging and printing any exception.
		/// </summary>
		public static int Main( string [] args )
		{
			try{
				System.Collections.ArrayList arguments = new System.Collections.ArrayList();
				foreach (string arg in args)
				{
					if (arg.StartsWith("\\config:")) 
						GeneXus.Configuration.Config.ConfigFileName = arg.Substring(8);
					else arguments.Add(arg);
				}

				args = (string[]) arguments.ToArray(typeof(string));
				new soldetix().execute();
				return 0;
			} catch (Exception e){
				GeneXus.Utils.GXUtil.SaveToEventLog("GeneXus X Evolution 3 U15 - Tr", e);
				Console.WriteLine(e.ToString());
				return 1;
			}
		}

		public void executeCmdLine(string[] args)
		{
			execute();
		}

		/// <summary>
		/// Standalone constructor: it owns a new context and loads its data stores, so IsMain is
		/// true and cleanup closes the connections.
		/// </summary>
		public soldetix( )
		{
			context = new GxContext();
                        DataStoreUtil.LoadDataStores(context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Modern");
		}

		/// <summary>
		/// Constructor for running inside a caller's context; IsMain is false, so cleanup leaves
		/// the shared connections open.
		/// </summary>
		public soldetix( IGxContext context )
		{
                        this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// initialize must come before executePrivate because it creates the cursor provider and
		/// its buffers.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		void executePrivate( )
		{
			try
			{
				GxDataStore gxdsGAM = (GxDataStore) context.GetDataStore("GAM");
				int Errcode = gxdsGAM.Connection.FullConnect();

				// A nonzero code means the full connection failed; the retry below narrows down
				// why.
				if (Errcode != 0)
				{
					// Clearing the database name and reconnecting tests the server alone. If that
					// succeeds, the server is reachable and the named database is missing; if it
					// also fails, the server is at fault and its error text goes to standard
					// error.
					gxdsGAM.Connection.Database = "";
					Errcode = gxdsGAM.Connection.FullConnect();
					if (Errcode == 0)
					{
						Console.Out.WriteLine(">>DATABASE_DOES_NOT_EXIST");
						return;
					}
					else
					{
						Console.Out.WriteLine(">>SERVER_ERROR");
						Console.Error.WriteLine(gxdsGAM.ErrDescription);
						return;
					}
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Unexpected exception: " + e.GetType().Name);
				Console.Error.WriteLine(e.Message);
				Console.Error.WriteLine(e.StackTrace);
				return;
			}

			// Any exception while reading the version, such as a missing table, is reported with
			// the tables marker, and the method then goes on to the success marker and cleanup.
			try
			{
				S111( ) ;
				if ( returnInSub )
				{
					this.cleanup();
					return;
				}
			}
			catch ( Exception e )
			{
				context.StatusMessage(">>GAM_TABLES_DO_NOT_EXIST");
				Console.Error.WriteLine(e.Message);
			}
			context.StatusMessage(">>SUCCESS");
			cleanup();
		}

		/// <summary>
		/// Reports "&gt;&gt;Version:" followed by the trimmed value of the first matching row,
		/// since the loop breaks after one row. When the cursor returns no row, the flag stays 0
		/// and the output is "&gt;&gt;Version:0".
		/// </summary>
		protected void S111( )
		{
			AV12GXLvl50 = 0 ;
			/* Using cursor P00BU2 */
			pr_default.execute(0);
			// Status 101 signals that the cursor has no more rows.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A36SysParId = P00BU2_A36SysParId[0] ;
				A37SysParVal = P00BU2_A37SysParVal[0] ;
				AV12GXLvl50 = 1 ;
				context.StatusMessage(StringUtil.Format( ">>Version:%1", StringUtil.Trim( A37SysParVal), "", "", "", "", "", "", "", ""));
				break;
			}
			// The cursor is closed whether or not a row was found.
			pr_default.close(0);
			if ( AV12GXLvl50 == 0 )
			{
				context.StatusMessage(">>Version:0");
			}
		}

		/// <summary>
		/// Closes connections only when this instance created its own context, then ends the
		/// application.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if (IsMain) context.CloseConnections();
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Each buffer is a one-element array bound to cursor 0. getResults writes the current row
		/// into element 0, and S111 copies it into the field pair.
		/// </summary>
		public override void initialize( )
		{
			P00BU2_A36SysParId = new string[] {""} ;
			P00BU2_A37SysParVal = new string[] {""} ;
			A36SysParId = "";
			A37SysParVal = "";
			pr_default = new DataStoreProvider(context, new soldetix__default(),
				new Object[][] {
					new Object[] {
					P00BU2_A36SysParId, P00BU2_A37SysParVal
					}
				}
			);
			context.Gx_err = 0;
		}

		private bool returnInSub;
		private short AV12GXLvl50 ;
		private String A36SysParId ;
		private String A37SysParVal ;
		private GeneXus.Data.IGxDataStore dsGAM ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private String[] P00BU2_A36SysParId ;
		private String[] P00BU2_A37SysParVal ;
	}

	/// <summary>
	/// Defines the single GAM cursor used by soldetix; its index 0 matches the provider's
	/// execute(0) and getResults case 0.
	/// </summary>
	public class soldetix__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[]{
			 new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so it is built once on first use and shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
			def= new CursorDef[] {
			 new CursorDef("P00BU2", "SELECT SysParId, SysParVal FROM SysPar WHERE SysParId = N'GAMVersion' ORDER BY SysParId ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,false, this, new Object[] {} ,1, GxCacheFrequency.OFF, false, true )
			};
			}
		}

		/// <summary>
		/// Copies columns 1 and 2 into buffers of 30 and 254 characters, the widths used for the
		/// key and the value.
		/// </summary>
		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
					case 0 :
				((String[]) buf[0])[0] = rslt.getString(1, 30);
				((String[]) buf[1])[0] = rslt.getString(2, 254);
				break;
			}
		}

		/// <summary>
		/// Cursor 0 takes no parameters because its key is fixed in the SQL text.
		/// </summary>
		public void setParameters( int cursor ,
                                   IFieldSetter stmt ,
                                   Object[] parms )
		{
		}

        public string getDataStoreName()
        {
            return "GAM";
        }
	}

	/// <summary>
	/// Runs soldetix by class name through the class loader, passing this object's context along,
	/// then cleans up.
	/// </summary>
	public class dp_getgamversion : GXProcedure
	{
		public dp_getgamversion( )
		{
			context = new GxContext();
                        DataStoreUtil.LoadDataStores(context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
		}

		public dp_getgamversion( IGxContext context )
		{
                        this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Hands the run to the queued component soldetixQC through a COM queue moniker, so the
		/// call is recorded and delivered later. The finally block releases the COM reference even
		/// when binding or execute throws.
		/// </summary>
		public void executeSubmit( )
		{
			Jalnora.Security.API.Oracle.IsoldetixQC task = null;
			try
			{
				System.Runtime.InteropServices.Marshal.BindToMoniker("new:Jalnora.Security.API.Oracle.soldetixQC");
				task = (Jalnora.Security.API.Oracle.IsoldetixQC) System.Runtime.InteropServices.Marshal.BindToMoniker("queue:/new:Jalnora.Security.API.Oracle.soldetixQC");
				task.execute();
			}
			finally
			{
				if (task != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(task);
				}
			}
		}

		void executePrivate()
		{
			args = new Object[]{ };
			GeneXus.Metadata.ClassLoader.Execute("soldetix","Jalnora.Security.API.Oracle.soldetix", new Object[] {context}, "execute", args);
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if (IsMain) context.CloseConnections();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private GeneXus.Data.IGxDataStore dsGAM ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		private Object[] args ;
	}

	/// <summary>
	/// InterfaceQueuing allows COM+ to queue calls made on this interface.
	/// </summary>
	[System.EnterpriseServices.InterfaceQueuing]
	public interface IsoldetixQC {
		void execute();
	}
	/// <summary>
	/// Serviced component that runs soldetix in a fresh standalone context without a transaction.
	/// Exceptions are logged to the event log and printed, not rethrown.
	/// </summary>
	[System.EnterpriseServices.Transaction( System.EnterpriseServices.TransactionOption.NotSupported )]
	public class soldetixQC : System.EnterpriseServices.ServicedComponent, IsoldetixQC
	{
		public void execute( )
		{
			try
			{
				new Jalnora.Security.API.Oracle.soldetix().execute();
			}
			catch (Exception e)
			{
				GeneXus.Utils.GXUtil.SaveToEventLog("GeneXus X Evolution 3 U15 - Tr", e);
				Console.WriteLine(e.ToString());
			}

		}

	}

}
