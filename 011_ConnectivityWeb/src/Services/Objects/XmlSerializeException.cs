/*
 * Reports a failed XML serialization, with the offending type's full name as its single parameter.
 */
using System;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects
{
	public class XmlSerializeException : EncodableException
	{
		public XmlSerializeException(Type t)
			: base(SerializeErrCodes.XmlSerializationException, new string[1])
		{
			string[] parameters = Params;
			parameters[0] = t.FullName;
		}
	}
}
