// Stand-in for the two outside servers, on 127.0.0.1 at the port given on the command line:
// - the call service (a SOAP web service that drives the calling displays): it only records each
//   TestDoCall, one line with its four values;
// - the HIS web service: it records each check-in notice, one line with the PatiInfoID.
// Each line goes to standard output and to "standin-calls.log" in the devices folder.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using NORTATRO.PELDEZA.Drive;

namespace NORTATRO.PELDEZA.StandIn
{
    public static class StandInServer
    {
        private const string SoapResponse = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<TestDoCallResponse xmlns=\"http://tempuri.org/\"><TestDoCallResult>ok</TestDoCallResult></TestDoCallResponse></soap:Body></soap:Envelope>";

        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("stand-in server on 127.0.0.1:" + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string reply = "ok";
                try
                {
                    if (body.Contains("TestDoCall"))
                    {
                        var doc = new XmlDocument();
                        doc.LoadXml(body);
                        Func<string, string> value = name => doc.SelectSingleNode("//*[local-name()='TestDoCall']/*[local-name()='" + name + "']")?.InnerText;
                        Record("TestDoCall " + value("patiId") + " " + value("roomId") + " " + value("doctorId") + " " + value("type"));
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        reply = SoapResponse;
                    }
                    else
                    {
                        Record("HIS " + WebUtility.UrlDecode(body.Substring(body.IndexOf('=') + 1)));
                    }
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static void Record(string line)
        {
            Console.WriteLine(line);
            DeviceFiles.Append("standin-calls.log", line);
        }
    }
}
