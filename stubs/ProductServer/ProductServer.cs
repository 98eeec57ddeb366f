// Stand-in for the game's product server: answers HttpUtils' checkAndBindPlus post on this machine, binding each
// scanned productSn to the device's imei in memory. Proxied requests (absolute request targets) are accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using LitJson;

public static class ProductServer
{
    static readonly Dictionary<string, string> bindings = new Dictionary<string, string>();

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8081;
        Start(port);
        Console.WriteLine("product server listening on port " + port);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://+:" + port + "/rest/api/product/checkAndBindPlus/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                string answer = Answer(new StreamReader(context.Request.InputStream).ReadToEnd());
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        return listener;
    }

    // A new code, or one bound to the same device, is accepted (inner status 1); one bound to another device
    // is refused (inner status 2); a request without a readable data field or productSn fails (outer status 0).
    static string Answer(string form)
    {
        string code, imei;
        try
        {
            JsonData data = JsonMapper.ToObject(HttpUtility.ParseQueryString(form)["data"]);
            code = (string)data["productSn"];
            imei = (string)data["imei"];
        }
        catch (Exception)
        {
            code = imei = null;
        }
        string answer;
        lock (bindings)
        {
            if (string.IsNullOrEmpty(code))
            {
                answer = "{\"status\":0,\"errorDesc\":\"no productSn in the data field\"}";
            }
            else
            {
                if (!bindings.ContainsKey(code))
                {
                    bindings[code] = imei;
                }
                answer = "{\"status\":1,\"data\":{\"status\":" + (bindings[code] == imei ? 1 : 2) + "}}";
            }
        }
        Console.WriteLine(code + " " + answer);
        return answer;
    }
}
