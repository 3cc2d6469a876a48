/*
 * Defines the database access for key/value system parameters in table gam.SysPar, held in a
 * PostgreSQL store named "GAM". getCursors builds eight cursors from one static CursorDef array,
 * which cursorDefinitions fills on first use. A cursor's index picks its SQL, how setParameters
 * binds its inputs and how getResults copies its columns back. Indices 0–3 and 7 read rows, and
 * 4–6 insert, update and delete. The file also declares a queued interface with a single execute
 * method.
 */
using System;
using System.EnterpriseServices;
using GeneXus.XML;
using GeneXus.Attributes;
using GeneXus.Data;
using GeneXus.DataAccess;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Resources;
using GeneXus.Application;
using GeneXus.Procedure;
namespace Jalnora.Security.API {
public  class syspar_bc__default :  GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
{
   /// <summary>
   /// Static, so every instance shares one set of definitions, built once and reused afterwards.
   /// </summary>
   private static CursorDef[] def;
   public  ICursor[] getCursors( )
   {
      cursorDefinitions();
      // Each array position must match the same index in def and the case numbers in getResults
      // and setParameters, or the wrong SQL gets the wrong bindings.
      Cursor[] cursors = new Cursor[8];
      cursors[0] = new ForEachCursor(def[0]);
      cursors[1] = new ForEachCursor(def[1]);
      cursors[2] = new ForEachCursor(def[2]);
      cursors[3] = new ForEachCursor(def[3]);
      // Indices 4–6 use UpdateCursor because their statements write rows and return none.
      cursors[4] = new UpdateCursor(def[4]);
      cursors[5] = new UpdateCursor(def[5]);
      cursors[6] = new UpdateCursor(def[6]);
      cursors[7] = new ForEachCursor(def[7]);
      return cursors ;
   }

   private  void cursorDefinitions( )
   {
      // The definitions are built only on the first call, and later calls return at once.
      if ( def == null )
      {
         // Each parameter entry gives name, Npgsql type, length and scale, and the entry order is
         // the position setParameters binds to.
         Object[] prmBC00042 ;
         prmBC00042 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00043 ;
         prmBC00043 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00044 ;
         prmBC00044 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00045 ;
         prmBC00045 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00046 ;
         prmBC00046 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0} ,
         new Object[] {"SysParVal",NpgsqlTypes.NpgsqlDbType.Text,254,0}
         } ;
         // SysParVal comes first here because the UPDATE's SET clause comes before its WHERE
         // clause, the reverse of the insert at index 4.
         Object[] prmBC00047 ;
         prmBC00047 = new Object[] {
         new Object[] {"SysParVal",NpgsqlTypes.NpgsqlDbType.Text,254,0} ,
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00048 ;
         prmBC00048 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         Object[] prmBC00049 ;
         prmBC00049 = new Object[] {
         new Object[] {"SysParId",NpgsqlTypes.NpgsqlDbType.Text,30,0}
         } ;
         // Index 0 reads the row with FOR UPDATE to lock it, index 1 reads it without a lock, and
         // index 3 returns only the key to test whether the row exists. Indices 2 and 7 run the
         // same query with a fetch size of 100 instead of 1.
         def= new CursorDef[] {
             new CursorDef("BC00042", "SELECT SysParId, SysParVal FROM gam.SysPar WHERE SysParId = :SysParId  FOR UPDATE OF SysPar", true, GxErrorMask.GX_NOMASK, false, this,prmBC00042,1,GxCacheFrequency.OFF,true,false )
            ,new CursorDef("BC00043", "SELECT SysParId, SysParVal FROM gam.SysPar WHERE SysParId = :SysParId ", true, GxErrorMask.GX_NOMASK, false, this,prmBC00043,1,GxCacheFrequency.OFF,true,false )
            ,new CursorDef("BC00044", "SELECT TM1.SysParId, TM1.SysParVal FROM gam.SysPar TM1 WHERE TM1.SysParId = ( :SysParId) ORDER BY TM1.SysParId ",true, GxErrorMask.GX_NOMASK, false, this,prmBC00044,100,GxCacheFrequency.OFF,true,false )
            ,new CursorDef("BC00045", "SELECT SysParId FROM gam.SysPar WHERE SysParId = :SysParId ", true, GxErrorMask.GX_NOMASK, false, this,prmBC00045,1,GxCacheFrequency.OFF,true,false )
            ,new CursorDef("BC00046", "SAVEPOINT gxupdate;INSERT INTO gam.SysPar(SysParId, SysParVal) VALUES(:SysParId, :SysParVal);RELEASE SAVEPOINT gxupdate", GxErrorMask.GX_MASKLOOPLOCK,prmBC00046)
            ,new CursorDef("BC00047", "SAVEPOINT gxupdate;UPDATE gam.SysPar SET SysParVal=:SysParVal  WHERE SysParId = :SysParId;RELEASE SAVEPOINT gxupdate", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmBC00047)
            ,new CursorDef("BC00048", "SAVEPOINT gxupdate;DELETE FROM gam.SysPar  WHERE SysParId = :SysParId;RELEASE SAVEPOINT gxupdate", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmBC00048)
            ,new CursorDef("BC00049", "SELECT TM1.SysParId, TM1.SysParVal FROM gam.SysPar TM1 WHERE TM1.SysParId = ( :SysParId) ORDER BY TM1.SysParId ",true, GxErrorMask.GX_NOMASK, false, this,prmBC00049,100,GxCacheFrequency.OFF,true,false )
         };
      }
   }

   /// <summary>
   /// Each buf entry is a one-element string array that receives one column. The lengths 30 and 254
   /// match the column sizes declared in the parameter lists. Write cursors and unknown indices
   /// match no case, so nothing is copied.
   /// </summary>
   public  void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
   {
      switch ( cursor )
      {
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
            // Fills only buf[0], because this SELECT returns SysParId alone.
            case 3 :
               ((string[]) buf[0])[0] = rslt.getString(1, 30);
               break;
            case 7 :
               ((string[]) buf[0])[0] = rslt.getString(1, 30);
               ((string[]) buf[1])[0] = rslt.getString(2, 254);
               break;
      }
   }

   /// <summary>
   /// Positions are 1-based and follow the order of that cursor's parameter list, so parms must be
   /// supplied in the same order.
   /// </summary>
   public  void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
   {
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
            case 4 :
               stmt.SetParameter(1, (string)parms[0]);
               stmt.SetParameter(2, (string)parms[1]);
               break;
            // Takes parms as {value, id}: for example, {"on", "Mode"} binds "on" to SysParVal and
            // "Mode" to the WHERE key.
            case 5 :
               stmt.SetParameter(1, (string)parms[0]);
               stmt.SetParameter(2, (string)parms[1]);
               break;
            case 6 :
               stmt.SetParameter(1, (string)parms[0]);
               break;
            case 7 :
               stmt.SetParameter(1, (string)parms[0]);
               break;
      }
   }

   /// <summary>
   /// The queries address schema gam in this store.
   /// </summary>
   public String getDataStoreName( )
   {
      return "GAM";
   }

}

/// <summary>
/// COM+ queued components accept only methods with no return value or out parameters, which execute
/// meets.
/// </summary>
[System.EnterpriseServices.InterfaceQueuing]
public interface IsoldetixQC
{
   void execute( ) ;

}

}
