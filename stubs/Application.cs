/* Replaces the GeneXus runtime (GeneXus.Application): the context that a program runs in. */
using System;
using System.Collections.Generic;
using GeneXus.Data;
namespace GeneXus.Application
{
   public interface IGxContext
   {
      IGxDataStore GetDataStore( string name );
      void StatusMessage( string message );
      string GetMessage( string id, string language );
      void SetDefaultTheme( string theme );
      void SetDefaultTheme( string theme, bool value );
      void CloseConnections( );
      int Gx_err { get; set; }
   }

   public class GxContext : IGxContext
   {
      internal Dictionary<string, GxDataStore> DataStores = new Dictionary<string, GxDataStore>(StringComparer.OrdinalIgnoreCase);

      public IGxDataStore GetDataStore( string name )
      {
         GxDataStore ds;
         DataStores.TryGetValue(name, out ds);
         return ds;
      }

      /* A command-line program's status line */
      public void StatusMessage( string message )
      {
         Console.Out.WriteLine(message);
      }

      /* There are no translated messages: the text is the id */
      public string GetMessage( string id, string language )
      {
         return id;
      }

      /* A command-line program shows no pages to theme */
      public void SetDefaultTheme( string theme )
      {
      }

      public void SetDefaultTheme( string theme, bool value )
      {
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore ds in DataStores.Values )
            ds.Connection.Close();
      }

      public int Gx_err { get; set; }
   }
}
