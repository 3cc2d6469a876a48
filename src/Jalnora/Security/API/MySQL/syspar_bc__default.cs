/*
 * Defines the eight SQL cursors for the SysPar parameter table: locked, plain and listing reads,
 * an existence check, and insert, update and delete by SysParId. A cursor's index in getCursors is
 * also its index in def and in the switch cases of getResults and setParameters, so all three must
 * stay aligned. Parameters are bound by position, in the order of the placeholders in each
 * statement. Results are written into caller-supplied buffers, where slot 0 holds SysParId and
 * slot 1 holds SysParVal.
 */
using System;
using System.Data;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace Jalnora.Security.API.MySQL {
   public class syspar_bc__default : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // There are eight slots, one per CursorDef, in the same order as def.
         Cursor[] cursors = new Cursor[8];
         cursors[0] = new ForEachCursor(def[0]);
         cursors[1] = new ForEachCursor(def[1]);
         cursors[2] = new ForEachCursor(def[2]);
         cursors[3] = new ForEachCursor(def[3]);
         // Indexes 4 to 6 are the INSERT, UPDATE and DELETE statements. They return no rows, so
         // getResults has no cases for them.
         cursors[4] = new UpdateCursor(def[4]);
         cursors[5] = new UpdateCursor(def[5]);
         cursors[6] = new UpdateCursor(def[6]);
         cursors[7] = new ForEachCursor(def[7]);
         return cursors;
      }

      /// <summary>
      /// The definitions are static and built once, on the first call, then shared by all
      /// instances.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmT00042;
            // Each descriptor gives a parameter name, its DbType and a length. The length is 30
            // for SysParId and 254 for SysParVal, matching the column widths read in getResults.
            prmT00042 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00043;
            prmT00043 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00044;
            prmT00044 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00045;
            prmT00045 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00046;
            prmT00046 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0} ,
            new Object[] {"SysParVal",System.Data.DbType.String,254,0}
            };
            Object[] prmT00047;
            // The parameters are ordered value then id because the UPDATE's SET placeholder comes
            // before its WHERE placeholder.
            prmT00047 = new Object[] {
            new Object[] {"SysParVal",System.Data.DbType.String,254,0} ,
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00048;
            prmT00048 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            Object[] prmT00049;
            prmT00049 = new Object[] {
            new Object[] {"SysParId",System.Data.DbType.String,30,0}
            };
            // BC00042 adds FOR UPDATE, so MySQL locks the selected row until the transaction ends.
            // BC00043 reads the same row without a lock.
            def = new CursorDef[] {
                new CursorDef("BC00042", "SELECT `SysParId`, `SysParVal` FROM `SysPar` WHERE `SysParId` = ?  FOR UPDATE ", true, GxErrorMask.GX_NOMASK, false, this,prmT00042,1,GxCacheFrequency.OFF,true,false )
               ,new CursorDef("BC00043", "SELECT `SysParId`, `SysParVal` FROM `SysPar` WHERE `SysParId` = ? ", true, GxErrorMask.GX_NOMASK, false, this,prmT00043,1,GxCacheFrequency.OFF,true,false )
               ,new CursorDef("BC00044", "SELECT TM1.`SysParId`, TM1.`SysParVal` FROM `SysPar` TM1 WHERE TM1.`SysParId` = ? ORDER BY TM1.`SysParId` ", true, GxErrorMask.GX_NOMASK, false, this,prmT00044,100,GxCacheFrequency.OFF,true,false )
               ,new CursorDef("BC00045", "SELECT `SysParId` FROM `SysPar` WHERE `SysParId` = ? ", true, GxErrorMask.GX_NOMASK, false, this,prmT00045,1,GxCacheFrequency.OFF,true,false )
               ,new CursorDef("BC00046", "INSERT INTO `SysPar`(`SysParId`, `SysParVal`) VALUES(?, ?)", GxErrorMask.GX_NOMASK, prmT00046)
               ,new CursorDef("BC00047", "UPDATE `SysPar` SET `SysParVal`=?  WHERE `SysParId` = ?", GxErrorMask.GX_NOMASK, prmT00047)
               ,new CursorDef("BC00048", "DELETE FROM `SysPar`  WHERE `SysParId` = ?", GxErrorMask.GX_NOMASK, prmT00048)
               ,new CursorDef("BC00049", "SELECT TM1.`SysParId`, TM1.`SysParVal` FROM `SysPar` TM1 WHERE TM1.`SysParId` = ? ORDER BY TM1.`SysParId` ", true, GxErrorMask.GX_NOMASK, false, this,prmT00049,100,GxCacheFrequency.OFF,true,false )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Each case copies columns in SELECT order. getString(n, len) reads column n with
               // the given length.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  break;
               case 1 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  break;
               case 2 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  break;
               // Cursor 3 selects only SysParId, so only buffer 0 is filled. This makes it an
               // existence check.
               case 3 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  break;
               case 7 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 30);
                  ((string[]) buf[1])[0] = rslt.getString(2, 254);
                  break;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         // The parameters are strings cast from parms in the order the caller supplies them.
         switch ( cursor )
         {
               case 0 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
               case 1 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
               case 2 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
               case 3 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
               // INSERT binds parms[0] to SysParId and parms[1] to SysParVal, following VALUES(?,
               // ?).
               case 4 :
                  stmt.SetParameter(1, (string)parms[0]);
                  stmt.SetParameter(2, (string)parms[1]);
                  break;
               // UPDATE expects parms[0] to be the new SysParVal and parms[1] the SysParId, which
               // is the reverse of the insert order.
               case 5 :
                  stmt.SetParameter(1, (string)parms[0]);
                  stmt.SetParameter(2, (string)parms[1]);
                  break;
               // DELETE takes only the key.
               case 6 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
               case 7 :
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
         }
      }

      public string getDataStoreName( )
      {
         // All eight cursors run against the GAM data store, the same store that soldetix queries.
         return "GAM";
      }

   }

}
