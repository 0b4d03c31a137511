/*
 * Describes a property definition in web form: id, system name, display name, data type, flags and
 * optional enumerated values. PropertyDefinitionList stores these by id and returns them sorted by
 * display name.
 */
namespace Connectivity.WebClient.Framework
{
	using System;
	using System.Collections.Generic;
	using Connectivity.Request.Foundation.Currency;

	[Serializable]
	public class WebPropertyDefinition
	{
		private long	m_id;
		private string	m_name;
		private string	m_displayName;
		private PropertyDefinition.EDataType	m_dataType;
		private bool	m_internal;
		private bool    m_searchable;
		private IList<WebEnumeratedValue> m_valueList;
		/// <summary>
		/// Searchable defaults to true here, whereas the parameterless constructor leaves it false.
		/// </summary>
		public WebPropertyDefinition(long id, string systemName, string displayName, PropertyDefinition.EDataType dataType, bool isInternal)
		{
			m_id = id;
			m_name = systemName;
			m_displayName = displayName;
			m_dataType = dataType;
			m_internal = isInternal;
			m_searchable = true;
		}
		
		public WebPropertyDefinition(long id, string systemName, string displayName, PropertyDefinition.EDataType dataType, bool isInternal, bool searchable)
		{
			m_id = id;
			m_name = systemName;
			m_displayName = displayName;
			m_dataType = dataType;
			m_internal = isInternal;
			m_searchable = searchable;
		}
		public WebPropertyDefinition()
		{
		}
		public long Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		
		/// <summary>
		/// Same value as Name; there is no separate key field.
		/// </summary>
		public string Key
		{
			get { return m_name; }
		}
		
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		
		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}
		
		public PropertyDefinition.EDataType DataType
		{
			get { return m_dataType; }
			set { m_dataType = value; }
		}
		
		public bool Internal
    	{
        	get { return m_internal; }
        	set { m_internal = value; }
    	}
    	
    	public bool Searchable
    	{
        	get { return m_searchable; }
        	set { m_searchable = value; }
    	}
    	
    	/// <summary>
    	/// Null until assigned; no constructor creates a list.
    	/// </summary>
    	public IList<WebEnumeratedValue> ValueList
    	{
    	    get { return m_valueList; }
    	    set { m_valueList = value; }
    	}
    	
    	public string FormatString
    	{
    	    set;
    	    get;
    	}
    	
    	public long DependencyId{
    	    set;
    	    get;
    	}

    	/// <summary>
    	/// Returns DisplayName, which is null for an instance built by the parameterless
    	/// constructor.
    	/// </summary>
    	public override string ToString()
    	{
    	    return DisplayName;
    	}
  	}
  	
	[Serializable]
	public class WebEnumeratedValue
	{
	    public object Value;
	    public string Display;
	
	    public WebEnumeratedValue(object value, string display)
	    {
	        Value = value;
	        Display = display;
	    }
  	}
  	
  	public class PropertyDefinitionList : Dictionary<long, WebPropertyDefinition>
		{
		    /// <summary>
		    /// Assigns through the indexer, so a definition whose Id is already present replaces
		    /// the old one instead of throwing as Dictionary.Add would.
		    /// </summary>
		    public void Add(WebPropertyDefinition propDef)
		    {
		        this[propDef.Id] = propDef;
		    }
		    
		    public List<WebPropertyDefinition> SortProperties()
		    {
		        // Sorts a copy and leaves the dictionary unchanged; display names "beta", "Alpha",
		        // "alpha2" come out Alpha, alpha2, beta.
		        List<WebPropertyDefinition> list = new List<WebPropertyDefinition>(Values);
		        PropertyDefinitionComparer comparer = new PropertyDefinitionComparer();

				    list.Sort(comparer);
				    return list;
		    }
		    
		    private class PropertyDefinitionComparer : IComparer<WebPropertyDefinition>
				{
				    public int Compare(WebPropertyDefinition x, WebPropertyDefinition y)
				    {
				        // Compares display names ignoring case under the current culture, with a
				        // null name before any non-null one. List.Sort is not stable, so equal
				        // names may come out in any order.
				        return new System.Collections.CaseInsensitiveComparer().Compare(x.DisplayName, y.DisplayName);
				    }
				}
		}
}
