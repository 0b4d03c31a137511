/*
 * Runs the supplied action when disposed, so a using block ends the scope at its close.
 */
using System;

namespace VaultBCP.Serialization
{
    public class ValidationScope : IDisposable
    {
        Action _endScope;
        internal ValidationScope(Action endscope)
        {
            _endScope = endscope;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _endScope.Invoke();
        }

        #endregion
    }
}
