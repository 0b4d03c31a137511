using DataManagement.Common.Messaging;
using System;

namespace DataManagement.Common.Logging {
  public class LogViewer {
    private static MessageViewer m_logViewer;
    private static MessageViewer Instance ( ) {
      if ( m_logViewer == null ) {
        // Initialization runs only once, from the Logger settings, so later changes to those
        // settings are ignored. The null check is not locked, so concurrent first calls may
        // initialize twice.
        MessageViewer.Initialize ( Logger.ViewerExecutablePath , Logger.ViewerAcceptLocalMessagesOnly , Logger.ViewerPort );
        m_logViewer = MessageViewer.Instance ( );
      }

      return m_logViewer;
    }

    public static bool IsLoggingEnabled { get { return Instance ( ).IsMessagingEnabled ( ); } }

    public static string ExecutableName { get { return Instance ( ).ExecutableName; } }

    public static bool IsRunning { get { return Instance ( ).IsRunning ( ); } }

    // Results of a LogView Launch
    public enum LaunchResultType {
      Success , // new log view created and launched
      AlreadyLaunched , // log viewer already exists and launched
      LoggingNotEnabled , // logging or message service not enabled
      ViewerExeNotFound , // log viewer executable not found
      CannotLaunchFromWebApplication , // cannot launch new log viewer from a web application
      Error , // error starting the log viewer
    };

    // Result of launch action
    public class LaunchResult {
      /// <summary>
      /// This copies the status of the underlying result without converting it, so these members
      /// must stay the same as MessageViewer's.
      /// </summary>
      internal LaunchResult ( MessageViewer.LaunchResult res ) {
        this.Status = ( LogViewer.LaunchResultType ) res.Status;
        this.Exception = res.Exception;
      }

      public LogViewer.LaunchResultType Status { get; private set; }
      public Exception Exception { get; private set; }
    }

    public static LogViewer.LaunchResult Launch ( ) {
      var res = Instance ( ).Launch ( );
      return new LogViewer.LaunchResult ( res );
    }

    public static void Close ( ) {
      Instance ( ).Close ( );
    }
  } // class LogViewer
} // namespace DataManagement.Common.Logging
