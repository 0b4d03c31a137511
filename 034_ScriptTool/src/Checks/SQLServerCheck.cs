/*
 * Splits SQLSERVERNAME into a host, an optional instance and a port. When a named instance comes
 * with no port, it asks the SQL Server Browser for the port. It then opens a TCP connection,
 * waiting at most five seconds, and closes it right away without logging in. Any exception along
 * the way becomes a failure whose message carries the exception text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// The SQL server SQLSERVERNAME ("host", "host\instance" or "host,port") takes connections:
    /// the port of a named instance comes from the SQL Server Browser (UDP 1434), a default
    /// instance listens on 1433.
    /// </summary>
    public class SQLServerCheck : BSCheck
    {
        private const int DefaultPort = 1433;
        private const int BrowserPort = 1434;
        /// <summary>
        /// Bounds both the TCP connect wait and the UDP receive below.
        /// </summary>
        private const int TimeoutMilliseconds = 5000;

        public SQLServerCheck()
        {
            Action = Resources.GetString("SQLServerCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            string server = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.SQLSERVERNAME);
            try
            {
                string host = server;
                string instance = string.Empty;
                int port = DefaultPort;
                // The comma is split off first. So "db01\SALES,1500" gives port 1500, host db01
                // and instance SALES, and the Browser is not asked because the explicit port wins.
                // A non-numeric port makes int.Parse throw into the catch.
                int comma = host.IndexOf(',');
                if (comma > -1)
                {
                    port = int.Parse(host.Substring(comma + 1).Trim());
                    host = host.Substring(0, comma);
                }
                int slash = host.IndexOf('\\');
                if (slash > -1)
                {
                    instance = host.Substring(slash + 1);
                    host = host.Substring(0, slash);
                    if (comma < 0)
                        port = InstancePort(host, instance);
                }

                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult connect = client.BeginConnect(host, port, null, null);
                    // When the connect has not finished in time, the timeout exception is reported
                    // by the catch. EndConnect rethrows a refused connection the same way.
                    if (!connect.AsyncWaitHandle.WaitOne(TimeoutMilliseconds))
                        throw new TimeoutException(string.Format(Resources.GetString("SQLServerTimeout"), host, port));
                    client.EndConnect(connect);
                }
                Message = string.Format(Resources.GetString("SQLServerFound"), server, port);
                return ErrorCodes.SUCCESSFUL;
            }
            catch (Exception ex)
            {
                Message = string.Format(Resources.GetString("SQLServerNotFound"), server, ex.Message);
                ToolTip = Resources.GetString("SQLServerHint");
                return ErrorCodes.FAILURE;
            }
        }

        /// <summary>
        /// Asks the SQL Server Browser of the host for the TCP port of a named instance.
        /// </summary>
        private static int InstancePort(string host, string instance)
        {
            using (UdpClient browser = new UdpClient())
            {
                browser.Client.ReceiveTimeout = TimeoutMilliseconds;
                // The request is one code byte, then the instance name in ASCII, then a zero byte.
                byte[] request = Encoding.ASCII.GetBytes("\x04" + instance + "\0");
                browser.Send(request, request.Length, host, BrowserPort);
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                // The answer is 0x05, a two-byte length, then "name;value;" pairs such as "tcp;1433;".
                byte[] answer = browser.Receive(ref from);
                // Skips the three header bytes and reads the fields two at a time as name and
                // value. The first name equal to "tcp", in any case, gives the port. When there is
                // none, control reaches the exception below.
                string[] fields = Encoding.ASCII.GetString(answer, 3, answer.Length - 3).Split(';');
                for (int i = 0; i + 1 < fields.Length; i += 2)
                {
                    if (fields[i].ToLower() == "tcp")
                        return int.Parse(fields[i + 1]);
                }
            }
            throw new InvalidOperationException(string.Format(Resources.GetString("SQLServerNoTcp"), instance, host));
        }
    }
}
