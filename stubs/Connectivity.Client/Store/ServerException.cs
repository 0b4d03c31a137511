// Part of the client stand-in: the error a stand-in server call fails with (code, restrictions),
// read back through Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.
using System;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Currency;

namespace Connectivity.Client
{
    public class ServerException : Exception
    {
        public ServerException(int errorCode, string message, params ExceptionRestriction[] restrictions)
            : base(message)
        {
            ErrorCode = errorCode;
            Restrictions = restrictions;
        }

        public int ErrorCode { get; private set; }
        public IList<ExceptionRestriction> Restrictions { get; private set; }
    }
}
