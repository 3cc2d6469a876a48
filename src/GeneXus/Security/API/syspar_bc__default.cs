/*
 * Supplies the SQL Server statements and result mapping for reading and writing gam.SysPar rows
 * keyed by SysParId. getCursors first builds a shared static table of cursor definitions once. It
 * then wraps each definition in a ForEachCursor for queries or an UpdateCursor for insert, update
 * and delete, keeping the same index. getResults copies fetched columns into caller buffers by
 * that same cursor index, so the order in def, getCursors and getResults must stay aligned.
 */
using System;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Security.API
{
	/// <summary>
	/// DataStore default implementation
	/// </summary>
	public class syspar_bc__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		/// <summary>
		/// Shared by every instance and filled once by cursorDefinitions; positions 0 to 7 are the
		/// cursor numbers used by getCursors and getResults.
		/// </summary>
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;

		/// <summary>
		/// Get Cursor definitions for the datastore
		/// </summary>
		public GeneXus.Data.NTier.ICursor[] getCursors()
		{
			cursorDefinitions();
			// Positions 4 to 6 hold the insert, update and delete statements, which return no rows
			// and so get UpdateCursor; every other position is a query.
			return new GeneXus.Data.NTier.ICursor[]{ 
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new UpdateCursor(def[4])
         ,new UpdateCursor(def[5])
         ,new UpdateCursor(def[6])
         ,new ForEachCursor(def[7])
       };
		}

		/// <summary>
		/// Defines the cursors of the data store
		/// </summary>
		private void cursorDefinitions()
		{
			// Built only on the first call; later calls reuse the same array.
			if ( def == null )
			{
				Object[] prmBC00042;
				 prmBC00042 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00043;
				 prmBC00043 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00044;
				 prmBC00044 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00045;
				 prmBC00045 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00046;
				 prmBC00046 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0) ,
				new ParDef("@SysParVal",GXType.Char,254,0)
				};
				// Parameter order follows the placeholders: the insert takes id then value, while
				// this update takes value first because SET comes before WHERE.
				Object[] prmBC00047;
				 prmBC00047 = new Object[] {
				new ParDef("@SysParVal",GXType.Char,254,0) ,
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00048;
				 prmBC00048 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				Object[] prmBC00049;
				 prmBC00049 = new Object[] {
				new ParDef("@SysParId",GXType.Char,30,0)
				};
				// Cursor 0 reads with UPDLOCK, holding the row for a following write, while the
				// other queries read with NOLOCK; lengths 30 and 254 match the getString lengths
				// in getResults.
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					 new GeneXus.Data.NTier.ADO.CursorDef("BC00042", "SELECT [SysParId], [SysParVal] FROM gam.[SysPar] WITH (UPDLOCK) WHERE [SysParId] = @SysParId ", true, GxErrorMask.GX_NOMASK, false, this,prmBC00042,1,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00043", "SELECT [SysParId], [SysParVal] FROM gam.[SysPar] WITH (NOLOCK) WHERE [SysParId] = @SysParId ", true, GxErrorMask.GX_NOMASK, false, this,prmBC00043,1,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00044", "SELECT TM1.[SysParId], TM1.[SysParVal] FROM gam.[SysPar] TM1 WITH (NOLOCK) WHERE TM1.[SysParId] = @SysParId ORDER BY TM1.[SysParId]  OPTION (FAST 100)", true, GxErrorMask.GX_NOMASK, false, this,prmBC00044,100,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00045", "SELECT [SysParId] FROM gam.[SysPar] WITH (NOLOCK) WHERE [SysParId] = @SysParId  OPTION (FAST 1)", true, GxErrorMask.GX_NOMASK, false, this,prmBC00045,1,GxCacheFrequency.OFF,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00046", "INSERT INTO gam.[SysPar]([SysParId], [SysParVal]) VALUES(@SysParId, @SysParVal)", GxErrorMask.GX_NOMASK,prmBC00046)
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00047", "UPDATE gam.[SysPar] SET [SysParVal]=@SysParVal  WHERE [SysParId] = @SysParId", GxErrorMask.GX_NOMASK,prmBC00047)
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00048", "DELETE FROM gam.[SysPar]  WHERE [SysParId] = @SysParId", GxErrorMask.GX_NOMASK,prmBC00048)
					,new GeneXus.Data.NTier.ADO.CursorDef("BC00049", "SELECT TM1.[SysParId], TM1.[SysParVal] FROM gam.[SysPar] TM1 WITH (NOLOCK) WHERE TM1.[SysParId] = @SysParId ORDER BY TM1.[SysParId]  OPTION (FAST 100)", true, GxErrorMask.GX_NOMASK, false, this,prmBC00049,100,GxCacheFrequency.OFF,true,false )
				};
			}
		}

		/// <summary>
		/// Defines cursor execution and retrieval of data
		/// </summary>
		public void getResults( int cursor ,
                              IFieldGetter rslt,
                              Object[] buf )
		{
			// Each case writes element 0 of the string arrays in buf: buf[0] gets SysParId (up to
			// 30 chars) and buf[1] gets SysParVal (up to 254); cursors 4 to 6 need no case since
			// they fetch nothing.
			switch ( cursor )
			{
					case 0 :
					((String[]) buf[0])[0] = rslt.getString(1, 30);
					((String[]) buf[1])[0] = rslt.getString(2, 254);
					return;
					case 1 :
					((String[]) buf[0])[0] = rslt.getString(1, 30);
					((String[]) buf[1])[0] = rslt.getString(2, 254);
					return;
					case 2 :
					((String[]) buf[0])[0] = rslt.getString(1, 30);
					((String[]) buf[1])[0] = rslt.getString(2, 254);
					return;
					// Cursor 3 selects only the key, so only buf[0] is filled.
					case 3 :
					((String[]) buf[0])[0] = rslt.getString(1, 30);
					return;
					case 7 :
					((String[]) buf[0])[0] = rslt.getString(1, 30);
					((String[]) buf[1])[0] = rslt.getString(2, 254);
					return;
			}
		}

		/// <summary>
		/// Names the data store these cursors run against.
		/// </summary>
		public override string getDataStoreName()
		{
			return "GAM";
		}

	}

}
