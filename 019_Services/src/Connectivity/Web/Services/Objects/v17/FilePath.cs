// v17 FilePath and DocumentRestriction: 019's DocumentService and FilePathArray/DocumentRestrictionArray use them and no
// v17 file holds them; cloned from 020's v18 classes (XmlTypes.cs) with the namespace changed.
using System;
using System.Xml.Serialization;

using SrvObj = Connectivity.Document.Objects;
using SrvUtil = Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Pairs a file with a path, built from the server objects one at a time or through the
	/// SetArray overloads.
	/// </summary>
	[XmlType("FilePath")]
	public class FilePath
	{
		[XmlElement(ElementName = "File")]
		public File m_file;
		[XmlAttribute(AttributeName = "Path")]
		public string m_path;

		public FilePath() {}

		public FilePath( SrvObj.File file, string path )
		{
			m_file = new File( file );
			m_path = path;
		}

		/// <summary>
		/// Files and paths are paired by index. Null lists, different counts or an empty list all
		/// leave the output null, so the caller gets null rather than an empty array.
		/// </summary>
		public static void SetArray(  out FilePath[] verPathArr, System.Collections.ArrayList fileList, System.Collections.ArrayList pathList  )
		{
			verPathArr  = null;

			if( fileList != null && pathList != null && fileList.Count == pathList.Count && fileList.Count > 0 )
			{
				verPathArr = new FilePath[ fileList.Count ];

				for( int i = 0; i < fileList.Count; i++ )
					verPathArr[i] = new FilePath( (SrvObj.File)fileList[i], (String)pathList[i] );
			}
		}

		/// <summary>
		/// Unlike the overload above, an empty list gives an empty array. Each element is cast to a
		/// server FilePath, so any other type throws InvalidCastException.
		/// </summary>
		public static void SetArray(  out FilePath[] verPathArr, System.Collections.ArrayList filePathList )
		{
			verPathArr  = null;

			if( filePathList != null )
			{
				verPathArr = new FilePath[ filePathList.Count ];

				for( int i = 0; i < filePathList.Count; i++ )
					verPathArr[i] = new FilePath( ((SrvObj.FilePath)filePathList[i]).File, ((SrvObj.FilePath)filePathList[i]).Path );
			}
		}
	}

	[XmlType("DocRestric")]
	public class DocumentRestriction
	{
		[XmlAttribute(AttributeName = "Code")]
		public DocumentRestrictionCodes m_code;

		[XmlElement(ElementName = "Params")]
		public object[] m_parameters;

		public DocumentRestriction()
		{
		}

		public DocumentRestriction(SrvUtil.DocumentRestriction restriction)
		{
			if( restriction == null )
				throw new XmlSerializeException( typeof( SrvUtil.DocumentRestriction ) );

			m_code = (DocumentRestrictionCodes)restriction.Code;
			// The parameter array is assigned by reference, so the web object and the server
			// restriction share one array.
			m_parameters = restriction.Parameters;
		}

		public static void SetArray( out DocumentRestriction[] restricArr, SrvUtil.DocumentRestrictions svrRestrics )
		{
			restricArr = null;

			if( svrRestrics != null && svrRestrics.Count > 0 )
			{
				restricArr = new DocumentRestriction[ svrRestrics.Count ];

				// A null entry becomes an empty restriction with the default code and no
				// parameters, so the output keeps the same count and order as the input.
				for( int i = 0; i < svrRestrics.Count; i++ )
					restricArr[i] = svrRestrics[i] != null ? new DocumentRestriction( (SrvUtil.DocumentRestriction)svrRestrics[i] ) : new DocumentRestriction();
			}
		}
	}
}
