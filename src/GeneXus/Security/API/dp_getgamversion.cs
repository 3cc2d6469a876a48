/*
 * Runs the soldetix procedure in GeneXus.Security.API by name through ClassLoader, passing the
 * current context. It then closes cursors and, only when this object created its own context, that
 * context's connections. executeSubmit instead hands the work to a queued COM component through
 * IsoldetixQC.
 */
using GeneXus.Data;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
namespace GeneXus.Security.API
{
	[InterfaceQueuing]
	public interface IsoldetixQC {
		void execute();
	}

	/// <summary>
	/// DataProvider dp_getgamversion 
	/// </summary>
	public class dp_getgamversion : GXProcedure
	{

		/// <summary>
		/// Builds and loads its own context, so IsMain is true and cleanup closes that context's
		/// connections.
		/// </summary>
		public dp_getgamversion()
		{
			context = new GeneXus.Application.GxContext();
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Gam");
			IsMain = true;
		}
		/// <summary>
		/// Reuses the caller's context; IsMain false keeps cleanup from closing connections the
		/// caller still owns.
		/// </summary>
		public dp_getgamversion(GeneXus.Application.IGxContext context)
		{
			this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Gam");
		}

		public void execute()
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit()
		{
			IsoldetixQC executeWrkr = null;
			try
			{
				Marshal.BindToMoniker("new:GeneXus.Security.API.soldetixQC");
				// The queue: moniker yields a COM+ queued-component recorder, so the execute call
				// is queued rather than run synchronously here.
				executeWrkr = (IsoldetixQC)Marshal.BindToMoniker("queue:/new:GeneXus.Security.API.soldetixQC");
				executeWrkr.execute();

			}
			finally
			{
				// If binding throws, executeWrkr stays null and nothing is released.
				if (executeWrkr != null)
					Marshal.ReleaseComObject(executeWrkr);
			}
		}

		void executePrivate()
		{
			// An empty argument array means soldetix's execute receives no parameters.
			args = new object[0];
			ClassLoader.Execute("soldetix","GeneXus.Security.API","soldetix", new object[]{context}, "execute", args);
			cleanup();
		}


		public override void cleanup()
		{
			CloseOpenCursors();
			if (IsMain)
			{
				context.CloseConnections();
			}
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize()
		{
		}

		private IGxDataStore dsGAM;
		private IGxDataStore dsDefault;
		private object[] args;
	}

}
