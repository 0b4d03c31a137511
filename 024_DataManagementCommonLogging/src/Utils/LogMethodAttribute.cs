using System;

namespace DataManagement.Common.Logging.Utils {
  /// <summary>
  /// Interceptor for automatic logging of method call and its parameters
  /// </summary>
  [AttributeUsage ( ( AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property ) )]
  public class LogMethodAttribute : MethodInterceptAttribute {

    #region CTrs

    /// <summary>
    /// The processor is created once, when the attribute is constructed; if logging is disabled at
    /// that moment, the base gets null and this attribute never logs, even if logging is enabled
    /// later.
    /// </summary>
    public LogMethodAttribute ( string category , string subCat , int priorityIdx )
      : base ( Logger.IsLoggingEnabled ( ) ? new LogMethodProcessor ( category , subCat , priorityIdx ) : null ) {
    }
    #endregion CTrs
  } // class LogMethodAttribute
} // namespace DataManagement.Common.Logging.Utils
