// Stand-in for the GeneXus .NET runtime: the base of the program's procedures.
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;
      protected msglist GX_msglist = new msglist();

      public abstract void initialize( );

      protected void exitApplication( )
      {
      }
   }
}
