// Stand-in for IIS (see WebHost.csproj): hands one HTTP request of the listener to System.Web's HttpRuntime
// and its response back to the listener.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    class WorkerRequest : SimpleWorkerRequest
    {
        readonly HttpListenerContext context;
        readonly MemoryStream body = new MemoryStream();
        readonly byte[] entity;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public WorkerRequest(HttpListenerContext context, string prefix)
            : base(Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(new Uri(prefix).AbsolutePath.Length)),
                   context.Request.Url.Query.TrimStart('?'), new StringWriter())
        {
            this.context = context;
            using (MemoryStream input = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(input);
                entity = input.ToArray();
            }
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetServerName() { return context.Request.Url.Host; }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }

        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

        public override byte[] GetPreloadedEntityBody() { return entity; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // IIS sends the Content-Length header the application sets, but this stub drops it,
            // and EndOfRequest sets the length of the buffered body instead.
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase)) return;
            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) context.Response.ContentType = value;
            else context.Response.Headers[name] = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        /// <summary>A file written to the response (HttpResponse.WriteFile, e.g. PackageContent.aspx).</summary>
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream f = File.OpenRead(filename))
            {
                f.Position = offset;
                byte[] buffer = new byte[length < 0 ? f.Length - offset : length];
                int read = 0, n;
                while (read < buffer.Length && (n = f.Read(buffer, read, buffer.Length - read)) > 0) read += n;
                body.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// This does nothing, unlike IIS, which sends flushed output to the client at once; here
        /// the whole response waits in body until EndOfRequest writes it.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            try
            {
                byte[] bytes = body.ToArray();
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            finally
            {
                Done.Set();
            }
        }
    }
}
