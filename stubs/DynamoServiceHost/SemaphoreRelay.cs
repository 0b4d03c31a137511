// Part of the DynamoServiceHost stand-in. Under Mono a named semaphore is not shared between processes, so
// the host cannot release the one that DynamoService creates and waits on. The process that creates
// DynamoService calls SemaphoreRelay.Start() first; the host then asks it over IPC to release the semaphore
// there. Where the host can open the semaphore itself (Windows), the relay is not used.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace DynamoServiceHost
{
    public class SemaphoreRelay : MarshalByRefObject
    {
        // Handed to the host processes through their inherited environment.
        public const string VARIABLE = "DYNAMOSERVICEHOST_RELAY";

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Release(string semaphoreName)
        {
            Semaphore.OpenExisting(semaphoreName).Release();
        }

        private static bool s_started;

        // Once per process; a relay named in the inherited environment belongs to the parent process.
        public static void Start()
        {
            if (s_started)
            {
                return;
            }
            s_started = true;
            string portName = "DynamoServiceHostRelay-" + Guid.NewGuid();
            ChannelServices.RegisterChannel(new IpcServerChannel(portName, portName), false);
            RemotingServices.Marshal(new SemaphoreRelay(), "Relay");
            Environment.SetEnvironmentVariable(VARIABLE, "ipc://" + portName + "/Relay");
        }

        // Called by the host once it serves IDynamoServer.
        internal static void Signal(string semaphoreName)
        {
            try
            {
                Semaphore.OpenExisting(semaphoreName).Release();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                string relay = Environment.GetEnvironmentVariable(VARIABLE);
                if (relay != null)
                {
                    ((SemaphoreRelay)Activator.GetObject(typeof(SemaphoreRelay), relay)).Release(semaphoreName);
                }
            }
        }
    }
}
