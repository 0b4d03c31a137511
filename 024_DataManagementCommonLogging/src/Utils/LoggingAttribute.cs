/*
 * Context attribute named "Logging" that forces each instance of a marked context-bound class into
 * its own new context. When logging is enabled at construction, that context gets an
 * InterceptProperty.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;

namespace DataManagement.Common.Logging.Utils
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
  public class LoggingAttribute : ContextAttribute
  {
    public LoggingAttribute()
      : base("Logging")
    {
    }

    public override void Freeze(Context newContext)
    {
    }

    /// <summary>
    /// The intercept property is added only when logging is on; with logging off IsNewContextOK
    /// still accepts the context.
    /// </summary>
    public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
    {
      if (Logger.IsLoggingEnabled())
        ctorMsg.ContextProperties.Add(new InterceptProperty());
    }

    public override bool IsContextOK(Context ctx, IConstructionCallMessage ctorMsg)
    {
      // The property lookup result is unused; returning false always makes remoting create a new
      // context.
      ctx.GetProperty("Logging");
      return false;
    }

    public override bool IsNewContextOK(Context newCtx)
    {
      InterceptProperty prop = newCtx.GetProperty("Logging") as InterceptProperty;
      if (prop == null)
      {
        return true;
      }
      // Both branches accept, so a context without the intercept property is still used.
      return true;
    }
  }
}
