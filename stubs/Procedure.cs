/* Replaces the GeneXus runtime (GeneXus.Procedure): the base of a procedure. */
using GeneXus.Application;
namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      public abstract void cleanup( );

      public abstract void initialize( );

      /* Ends the procedure, not the process: soldetixQC and dp_getgamversion run soldetix inside
         another program, and a command-line program ends when its Main returns. */
      public void exitApplication( )
      {
      }

      public void ExitApp( )
      {
         exitApplication();
      }
   }
}
