/*
 * Adds call interception for logging to context-bound objects. InterceptProperty is a context
 * property that wraps each object's message sink in an InterceptSink. For every synchronous call,
 * the sink reads the MethodInterceptAttribute instances on the called method, runs their
 * pre-processors, forwards the call, and then runs their post-processors on the reply.
 * LogMethodProcessor is one such processor: before the call it begins a log message, and after the
 * call it ends that message with the results, handing its log context across through the call
 * message's properties.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System;
using System.Collections.Generic;

namespace DataManagement.Common.Logging.Utils {

  // InterceptProperty implements a Property for
  // interception.  To use interception, we implement a context
  // property.  To get our context property invoked, we also
  // implement IContributeObjectSink.
  internal class InterceptProperty : IContextProperty , IContributeObjectSink {

    /// <summary>
    /// This name has to match the "Intercept" key that IsNewContextOK looks up.
    /// </summary>
    public string Name { get { return "Intercept"; } }

    /// <summary>
    /// A new context is accepted only if it already carries an InterceptProperty registered under
    /// "Intercept".
    /// </summary>
    public bool IsNewContextOK ( Context newCtx ) {
      InterceptProperty ic = newCtx.GetProperty ( "Intercept" ) as InterceptProperty;
      return ic != null;
    }

    public void Freeze ( Context newContext ) {
    }

    /// <summary>
    /// Each object's sink chain gets an InterceptSink placed in front of the sink it was given, so
    /// every call reaches the interceptor first.
    /// </summary>
    public IMessageSink GetObjectSink ( MarshalByRefObject obj , IMessageSink nextSink ) {
      return new InterceptSink ( nextSink );
    }

  } // class InterceptProperty

  // InterceptSink implements a sink for interception.  After the
  // interception property registers to receive message, we receive
  // SyncProcessMessage.  This implementation runs the pre- and
  // post-processors of every method we intercept.
  internal class InterceptSink : IMessageSink {
    private IMessageSink nextSink;

    public InterceptSink ( IMessageSink nextSink ) {
      this.nextSink = nextSink;
    }

    /// <summary>
    /// The order is fixed: pre-processing must finish before forwarding, because LogMethodProcessor
    /// stores LogMsgCtxt in the call's properties and PostProcess reads it back from the same call
    /// message.
    /// </summary>
    public IMessage SyncProcessMessage ( IMessage msg ) {
      IMethodCallMessage callMsg = msg as IMethodCallMessage;

      PreProcess ( ref callMsg );

      IMessage rtnMsg = nextSink.SyncProcessMessage ( msg );

      IMethodReturnMessage retMrm = rtnMsg as IMethodReturnMessage;

      PostProcess ( msg as IMethodCallMessage , ref retMrm );

      return retMrm;
    }

    public IMessageSink NextSink { get { return nextSink; } }

    /// <summary>
    /// Asynchronous calls skip the pre- and post-processors and go straight to the next sink.
    /// </summary>
    public IMessageCtrl AsyncProcessMessage ( IMessage msg , IMessageSink replySink ) {
      return nextSink.AsyncProcessMessage ( msg , replySink );
    }

    private void PreProcess ( ref IMethodCallMessage msg ) {
      // Attributes are read with inherit set to true and run in array order. A null PreProcessor
      // is skipped, which is what LogMethodAttribute supplies when logging is disabled.
      MethodInterceptAttribute[] interceptors = ( MethodInterceptAttribute[] ) msg.MethodBase.GetCustomAttributes ( typeof ( MethodInterceptAttribute ) , true );

      foreach ( var mi in interceptors ) {
        IPreProcessor pp = mi.PreProcessor;
        if ( pp != null ) {
          pp.Process ( ref msg , null );
        }
      }
    }

    private void PostProcess ( IMethodCallMessage callMsg , ref IMethodReturnMessage rtnMsg ) {
      MethodInterceptAttribute[] interceptors = ( MethodInterceptAttribute[] ) callMsg.MethodBase.GetCustomAttributes ( typeof ( MethodInterceptAttribute ) , true );

      foreach ( var mi in interceptors ) {
        IPostProcessor pp = mi.PostProcessor;
        if ( pp != null ) {
          pp.Process ( callMsg , ref rtnMsg , null );
        }
      }
    }

  } // class InterceptSink

  public class LogMethodProcessor : IPreProcessor , IPostProcessor {

    /// <summary>
    /// With no subcategory given, the first logged call sets it to the method's reflected type
    /// name, and later calls keep that value.
    /// </summary>
    public LogMethodProcessor ( string category , int priorityIdx ) {
      this.Category = category;
      this.SubCategory = null;
      this.PriorityIdx = priorityIdx;
    }

    public LogMethodProcessor ( string category , string subCat , int priorityIdx ) {
      this.Category = category;
      this.SubCategory = subCat;
      this.PriorityIdx = priorityIdx;
    }

    private string Category { get; set; }
    private string SubCategory { get; set; }
    private int PriorityIdx { get; set; }

    void IPreProcessor.Process ( ref System.Runtime.Remoting.Messaging.IMethodCallMessage msg , Dictionary<string , object> properties ) {
      DateTime startTime = DateTime.UtcNow;

      Dictionary<string , object> props = new Dictionary<string , object> ( );

      // A call Foo(1, "x") with parameters a and b logs InArgs as a composite of {a: 1, b: "x"}.
      if ( msg.InArgCount > 0 ) {
        var inargs = new Dictionary<string , object> ( );
        int idx = 0;
        foreach ( var arg in msg.InArgs ) {
          inargs.Add ( msg.GetInArgName ( idx ) , arg );
          ++idx;
        }
        var inargsComposite = new DataManagement.Common.Messaging.Utils.PropertyValueObjectComposite ( inargs );
        props.Add ( "InArgs" , inargsComposite );
      }

      // The assignment persists on this processor instance, so it sticks to the type of the first
      // call it sees.
      if ( this.SubCategory == null ) {
        this.SubCategory = msg.MethodBase.ReflectedType.FullName;
      }

      // Any caller-supplied "InArgs" entry is removed from the caller's dictionary, so it cannot
      // collide with the generated key when merged into props.
      if ( properties != null && properties.Count > 0 ) {
        if ( properties.ContainsKey ( "InArgs" ) ) {
          properties.Remove ( "InArgs" );
        }
        foreach ( var item in properties ) {
          props.Add ( item.Key , item.Value );
        }
      }

      Logger.LogMessageContext logMsgCtxt = Logger.LogMessageBegin ( this.Category , this.SubCategory , msg.MethodName , System.Diagnostics.TraceEventType.Information , this.PriorityIdx , startTime , props , true );

      // Required because tracing information must cross app doamin (thread wide context is NOT enough)
      msg.Properties.Add ( "LogMsgCtxt" , logMsgCtxt );
    }

    void IPostProcessor.Process ( System.Runtime.Remoting.Messaging.IMethodCallMessage callMsg , ref System.Runtime.Remoting.Messaging.IMethodReturnMessage retMsg , Dictionary<string , object> properties ) {
      // This reads the context the pre-processor stored on the same call message and stops it
      // before the end entry is written.
      Logger.LogMessageContext logMsgCtxt = ( Logger.LogMessageContext ) callMsg.Properties[ "LogMsgCtxt" ];
      if ( logMsgCtxt != null ) {
        logMsgCtxt.Stop ( );
      }

      Dictionary<string , object> props = new Dictionary<string , object> ( );

      if ( retMsg.ReturnValue != null ) {
        props.Add ( "Return" , retMsg.ReturnValue );
      }
      if ( retMsg.OutArgCount > 0 ) {
        var outargs = new Dictionary<string , object> ( );
        int idx = 0;
        foreach ( var arg in retMsg.OutArgs ) {
          outargs.Add ( retMsg.GetOutArgName ( idx ) , arg );
          ++idx;
        }
        var outargsComposite = new DataManagement.Common.Messaging.Utils.PropertyValueObjectComposite ( outargs );
        props.Add ( "OutArgs" , outargsComposite );
      }

      // The event type stays null unless the call returned an exception, in which case it becomes
      // Error.
      System.Diagnostics.TraceEventType? eventType = null;
      if ( retMsg.Exception != null ) {
        props.Add ( "Exception" , retMsg.Exception );
        eventType = System.Diagnostics.TraceEventType.Error;
      }

      // The end entry reuses the begin context, and its message is the method name followed by
      // "(end)".
      Logger.LogMessageEnd ( logMsgCtxt , callMsg.MethodName + "(end)" , eventType , null , props );
    }
  } // class LogMethodProcessor
} // namespace DataManagement.Common.Logging.Utils
