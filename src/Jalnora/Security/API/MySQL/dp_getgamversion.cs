/*
 * Runs the soldetix procedure either in-process or as a queued COM+ call. execute resets the error
 * code and then loads soldetix by name through ClassLoader, passing this procedure's context.
 * cleanup then closes connections only when this instance built its own context. executeSubmit
 * instead binds a queued proxy of soldetixQC through the IsoldetixQC interface, calls execute on
 * it and releases the COM object in a finally block.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
namespace Jalnora.Security.API.MySQL
{
   /// <summary>
   /// InterfaceQueuing lets calls on this interface be recorded through a queue moniker and
   /// delivered to the component later, so they do not run synchronously.
   /// </summary>
   [ InterfaceQueuing ]
   public interface IsoldetixQC
   {
      void execute( );

   }

   public class dp_getgamversion : GXProcedure
   {
      /// <summary>
      /// Standalone use: this constructor creates and loads its own context, and IsMain = true
      /// makes cleanup close its connections.
      /// </summary>
      public dp_getgamversion( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
      }

      /// <summary>
      /// The caller owns this context, so IsMain = false and cleanup leaves the caller's
      /// connections open.
      /// </summary>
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

      public void executeSubmit( )
      {
         IsoldetixQC proxyObject = null;
         try
         {
            Marshal.BindToMoniker( @"new:Jalnora.Security.API.MySQL.soldetixQC");
            // The "queue:/" prefix returns a recorder proxy, so execute below queues the call and
            // returns before soldetix has run.
            proxyObject = (IsoldetixQC )Marshal.BindToMoniker( @"queue:/new:Jalnora.Security.API.MySQL.soldetixQC");
            proxyObject.execute();
         }
         finally
         {
            // proxyObject stays null when binding throws, and then there is nothing to release.
            if ( proxyObject != null )
            {
               Marshal.ReleaseComObject( proxyObject);
            }
         }
      }

      private void executePrivate( )
      {
         args = new Object[] {};
         // The context is the single constructor argument, so soldetix shares this context and
         // does not close its connections itself.
         ClassLoader.Execute("soldetix", "Jalnora.Security.API.MySQL.soldetix", new Object[] {context}, "execute", args);
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private IGxDataStore dsGAM ;
      private IGxDataStore dsDefault ;
      private Object[] args ;
   }

}
