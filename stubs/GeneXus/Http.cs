// Stand-in for the GeneXus .NET runtime: the base of business components, and the HTTP client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Http
{
   public abstract class GXHttpHandler
   {
      protected IGxContext context;
      protected msglist GX_msglist = new msglist();

      public abstract void initialize( );
   }
}

namespace GeneXus.Http.Client
{
   /// <summary>
   /// Gathers headers and a body, then Execute sends them. A transport failure sets ErrCode and
   /// ErrDescription; otherwise StatusCode and ToString() give the answer, error statuses
   /// included.
   /// </summary>
   public class GxHttpClient
   {
      readonly Dictionary<string, string> headers = new Dictionary<string, string>();
      readonly StringBuilder body = new StringBuilder();
      string answer = "";

      public short ErrCode;
      public string ErrDescription = "";
      public short StatusCode;

      public void AddHeader( string name, string value )
      {
         headers[name] = value;
      }

      public void AddString( string s )
      {
         body.Append(s);
      }

      public void Execute( string method, string url )
      {
         ErrCode = 0;
         ErrDescription = "";
         StatusCode = 0;
         answer = "";
         try
         {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            foreach ( KeyValuePair<string, string> header in headers )
            {
               if ( header.Key == "Content-Type" )
               {
                  request.ContentType = header.Value;
               }
               else
               {
                  request.Headers[header.Key] = header.Value;
               }
            }
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());
            using ( Stream stream = request.GetRequestStream() )
            {
               stream.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try
            {
               response = (HttpWebResponse)request.GetResponse();
            }
            catch ( WebException e ) when ( e.Response != null )
            {
               response = (HttpWebResponse)e.Response;
            }
            using ( response )
            using ( StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8) )
            {
               StatusCode = (short)response.StatusCode;
               answer = reader.ReadToEnd();
            }
         }
         catch ( Exception e )
         {
            ErrCode = 1;
            ErrDescription = e.Message;
         }
      }

      public override string ToString( )
      {
         return answer;
      }
   }
}
