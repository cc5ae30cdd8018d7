// Stand-in for the world-time web page that the daily reward reads: a small HTTP server on
// 127.0.0.1 that answers with this machine's current time and date (or the given clock's) in the
// page's markup, the day of the month without a leading zero.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class TimePage : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Func<DateTime> clock;
    public string Url { get; private set; }

    public TimePage(Func<DateTime> clock = null)
    {
        this.clock = clock ?? (() => DateTime.Now);
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/time-zones/eet/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            DateTime now = clock();
            byte[] page = Encoding.UTF8.GetBytes("<html><body>\n<span id=\"theTime\" class=\"fontTS\">\n\t"
                + now.ToString("h:mm:ss tt", CultureInfo.InvariantCulture) + "</span>\n<span class=\"font6\">"
                + now.ToString("dddd, MMMM d, yyyy", CultureInfo.InvariantCulture) + "</span>\n</body></html>");
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(page, 0, page.Length);
            context.Response.Close();
        }
    }

    public void Dispose() { listener.Close(); }
}
