/*
 * Supplies the SQL and parameter handling for reading, locking, inserting, updating and deleting
 * SysPar rows in the GAM data store. getCursors returns eight cursors whose array positions are
 * the cursor numbers used by getResults and setParameters, so the three lists must stay aligned.
 * The statement text is built once into a static array shared by all instances. Rows are read
 * into, and parameters taken from, object arrays whose element order follows the columns and
 * placeholders of each statement.
 */
using GeneXus.Data.ADO;
using GeneXus.Data;
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace Jalnora.Security.API.Oracle
{
	public class syspar_bc__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		private static CursorDef[] def;
		/// <summary>
		/// Positions 0 to 3 and 7 are queries. Positions 4 to 6 are statements that return no rows,
		/// which is why they use UpdateCursor.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[]{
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
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
			// Cursor 0 reads a row and locks its value with NOWAIT, so a row already locked
			// elsewhere fails at once instead of waiting. Cursor 1 reads without a lock, cursor 3
			// fetches only the key to test whether the row exists, and cursors 2 and 7 share the
			// same query with a fetch hint of 100 rows.
			def= new CursorDef[] {
			 new CursorDef("BC00042", "SELECT SysParId, SysParVal FROM SysPar WHERE SysParId = :SysParId  FOR UPDATE OF SysParVal NOWAIT", true, GxErrorMask.GX_NOMASK,false, this, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} ,1, GxCacheFrequency.OFF ,true, false )
			,new CursorDef("BC00043", "SELECT SysParId, SysParVal FROM SysPar WHERE SysParId = :SysParId ", true, GxErrorMask.GX_NOMASK,false, this, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} ,1, GxCacheFrequency.OFF ,true, false )
			,new CursorDef("BC00044", "SELECT /*+ FIRST_ROWS(100) */ TM1.SysParId, TM1.SysParVal FROM SysPar TM1 WHERE TM1.SysParId = :SysParId ORDER BY TM1.SysParId ", true, GxErrorMask.GX_NOMASK,false, this, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} ,100, GxCacheFrequency.OFF ,true, false )
			,new CursorDef("BC00045", "SELECT /*+ FIRST_ROWS(1) */ SysParId FROM SysPar WHERE SysParId = :SysParId ", true, GxErrorMask.GX_NOMASK,false, this, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} ,1, GxCacheFrequency.OFF ,true, false )
			,new CursorDef("BC00046", "INSERT INTO SysPar(SysParId, SysParVal) VALUES(:SysParId, :SysParVal)", GxErrorMask.GX_NOMASK, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0},new Object[]{"SysParVal",GeneXus.Data.GXType.NChar,254,0}} )
			,new CursorDef("BC00047", "UPDATE SysPar SET SysParVal=:SysParVal  WHERE SysParId = :SysParId", GxErrorMask.GX_NOMASK, new Object[] {new Object[]{"SysParVal",GeneXus.Data.GXType.NChar,254,0},new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} )
			,new CursorDef("BC00048", "DELETE FROM SysPar  WHERE SysParId = :SysParId", GxErrorMask.GX_NOMASK, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} )
			,new CursorDef("BC00049", "SELECT /*+ FIRST_ROWS(100) */ TM1.SysParId, TM1.SysParVal FROM SysPar TM1 WHERE TM1.SysParId = :SysParId ORDER BY TM1.SysParId ", true, GxErrorMask.GX_NOMASK,false, this, new Object[] {new Object[]{"SysParId",GeneXus.Data.GXType.NChar,30,0}} ,100, GxCacheFrequency.OFF ,true, false )
			};
			}
		}

		/// <summary>
		/// Writes the key, up to 30 characters, into buf[0] and, where it is selected, the value,
		/// up to 254 characters, into buf[1]. Cursor 3 selects only the key, and cursors 4 to 6
		/// return no rows, so they have no case.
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
			case 1 :
				((String[]) buf[0])[0] = rslt.getString(1, 30);
				((String[]) buf[1])[0] = rslt.getString(2, 254);
				break;
			case 2 :
				((String[]) buf[0])[0] = rslt.getString(1, 30);
				((String[]) buf[1])[0] = rslt.getString(2, 254);
				break;
			case 3 :
				((String[]) buf[0])[0] = rslt.getString(1, 30);
				break;
			case 7 :
				((String[]) buf[0])[0] = rslt.getString(1, 30);
				((String[]) buf[1])[0] = rslt.getString(2, 254);
				break;
			}
		}

		/// <summary>
		/// Binds parms in placeholder order. For cursor 4, the insert, parms[0] is the key and
		/// parms[1] the value. For cursor 5, the update, the SQL lists the value first, so parms[0]
		/// is the value and parms[1] the key.
		/// </summary>
		public void setParameters( int cursor ,
                                   IFieldSetter stmt ,
                                   Object[] parms )
		{
			switch ( cursor )
			{
					case 0 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			case 1 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			case 2 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			case 3 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			case 4 :
				stmt.SetParameterChar(1, (String)parms[0]);
				stmt.SetParameterChar(2, (String)parms[1]);
				break;
			case 5 :
				stmt.SetParameterChar(1, (String)parms[0]);
				stmt.SetParameterChar(2, (String)parms[1]);
				break;
			case 6 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			case 7 :
				stmt.SetParameterChar(1, (String)parms[0]);
				break;
			}
		}

        /// <summary>
        /// Names the data store these cursors run against, matching soldetix__default.
        /// </summary>
        public string getDataStoreName()
        {
            return "GAM";
        }
	}

}
