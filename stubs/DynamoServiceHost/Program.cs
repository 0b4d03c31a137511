// Stands in for DynamoServiceHost.exe, the process that hosts the CAD application for 027's DynamoService
// (the CAD application is not rebuilt here). Command line: "<channel>" "<application path>" "<application name>".
// It serves IDynamoServer at ipc://<channel>/DynamoServer, then releases the semaphore named <channel>.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace DynamoServiceHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DynamoServiceHost <channel> [<application path>] [<application name>]");
                return 1;
            }
            string channelName = args[0];

            // Client and server in one channel: the server part answers DynamoService, the client part
            // reaches the relay below.
            IDictionary properties = new Hashtable();
            properties["name"] = channelName;
            properties["portName"] = channelName;
            ChannelServices.RegisterChannel(new IpcChannel(properties, null, null), false);
            RemotingServices.Marshal(new DynamoServer(), global::DynamoService.DynamoServiceBase.PORTNAME);

            SemaphoreRelay.Signal(channelName);
            Console.WriteLine("DynamoServiceHost: {0} ready on ipc://{1}/{2}",
                args.Length > 2 ? args[2] : "", channelName, global::DynamoService.DynamoServiceBase.PORTNAME);

            // Runs until it is killed, as DynamoService.Dispose does.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
