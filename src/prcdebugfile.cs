/*
 * Writes one debug line per call to a file named by a setting. The setting is read through
 * prcgetparm on every call, so a change to it takes effect on the next line written.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Appends a timestamped line with the program name and the text to the file named by the
   /// DEBUGFILE setting. Nothing is written when that setting is empty.
   /// </summary>
   public class prcdebugfile : GXProcedure
   {
      public prcdebugfile( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Pgmname ,
                           string aP1_Texto )
      {
         this.AV8Pgmname = aP0_Pgmname;
         this.AV9Texto = aP1_Texto;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         GXt_char1 = AV10DebugFile;
         new prcgetparm(context ).execute(  "DEBUGFILE", out  GXt_char1) ;
         AV10DebugFile = GXt_char1;
         // The value is right-trimmed before the test, so a setting of only blanks also writes
         // nothing.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10DebugFile)) )
         {
            AV11Ahora = DateTimeUtil.ServerNow( context, "DEFAULT");
            // The line is the server timestamp with a 24-hour clock and seconds, a space, the
            // program name, a space, the text and a newline. AppendAllText creates the file when
            // it does not exist, and the trimmed setting is used as the path.
            System.IO.File.AppendAllText(StringUtil.Trim( AV10DebugFile), AV11Ahora.ToString("yyyy-MM-dd HH:mm:ss")+" "+AV8Pgmname+" "+AV9Texto+StringUtil.NewLine( ));
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV10DebugFile = "";
         GXt_char1 = "";
         AV11Ahora = (DateTime)(DateTime.MinValue);
      }

      private string AV8Pgmname ;
      private string AV9Texto ;
      private string AV10DebugFile ;
      private string GXt_char1 ;
      private DateTime AV11Ahora ;
   }

}
