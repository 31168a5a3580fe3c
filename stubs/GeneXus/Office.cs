// Stand-in for the GeneXus .NET runtime: the spreadsheet document, writing .xlsx through EPPlus.
using System;
using System.IO;
using GeneXus.Application;
using OfficeOpenXml;

namespace GeneXus.Office
{
   /// <summary>
   /// Works on the first sheet of the workbook. A failed open or save sets ErrCode and
   /// ErrDescription instead of throwing.
   /// </summary>
   public class ExcelDocumentI
   {
      ExcelPackage package;
      internal ExcelWorksheet sheet;
      internal string dateFormat = "dd/mm/yy";
      internal string timeFormat = "";

      public short ErrCode;
      public string ErrDescription = "";

      /// <summary>
      /// Opens the workbook, or starts a new one when the file does not exist.
      /// </summary>
      public short Open( string fileName )
      {
         return run(() => {
            package = new ExcelPackage(new FileInfo(fileName));
            sheet = package.Workbook.Worksheets.Count > 0 ? package.Workbook.Worksheets[1] : package.Workbook.Worksheets.Add("Sheet1");
         });
      }

      public short Clear( )
      {
         return run(() => sheet.Cells.Clear());
      }

      public ExcelCells get_Cells( int row, int col, int height, int width )
      {
         return new ExcelCells(this, sheet.Cells[row, col, row+height-1, col+width-1]);
      }

      /// <summary>
      /// Format of the date cells written after it: day, month and year (four digits for a date
      /// length of 10) with the date separator, then the time (hours and minutes for a time
      /// length of 5) for values that have one.
      /// </summary>
      public void SetDateFormat( IGxContext context, int dateLength, int timeLength, int ampm, int dateOrder, string dateSeparator, string timeSeparator, string dateTimeSeparator )
      {
         dateFormat = "dd" + dateSeparator + "mm" + dateSeparator + (dateLength >= 10 ? "yyyy" : "yy");
         timeFormat = timeLength <= 0 ? "" : dateTimeSeparator + "hh" + timeSeparator + "mm" + (timeLength >= 8 ? timeSeparator + "ss" : "");
      }

      public short Save( )
      {
         return run(() => package.Save());
      }

      public short Close( )
      {
         if ( package != null )
         {
            package.Dispose();
            package = null;
         }
         return 0;
      }

      short run( Action action )
      {
         ErrCode = 0;
         ErrDescription = "";
         try
         {
            action();
         }
         catch ( Exception e )
         {
            ErrCode = 1;
            ErrDescription = e.GetBaseException().Message;
         }
         return ErrCode;
      }
   }

   public class ExcelCells
   {
      readonly ExcelDocumentI document;
      readonly ExcelRange range;

      internal ExcelCells( ExcelDocumentI document, ExcelRange range )
      {
         this.document = document;
         this.range = range;
      }

      public int Bold
      {
         set { range.Style.Font.Bold = value != 0; }
      }

      public string Text
      {
         set { range.Value = value; }
      }

      public double Number
      {
         set { range.Value = value; }
      }

      /// <summary>
      /// An empty date leaves the cell empty.
      /// </summary>
      public DateTime Date
      {
         set
         {
            if ( value == DateTime.MinValue )
            {
               range.Value = null;
            }
            else
            {
               range.Value = value;
               range.Style.Numberformat.Format = document.dateFormat + (value.TimeOfDay == TimeSpan.Zero ? "" : document.timeFormat);
            }
         }
      }
   }
}
