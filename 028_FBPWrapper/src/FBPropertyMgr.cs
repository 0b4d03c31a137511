/*
 * PropertyInfo stores one property's set id, id, name, type and value, all fixed at construction
 * and read back through getter methods. PropertyMgr holds two native pointers that start null and
 * privately maps type names to eFBxPropertyType values. Both classes share one dispose pattern:
 * the finalizer calls Dispose(false), which runs the private finalize hook. The public Dispose
 * calls Dispose(true) and suppresses finalization.
 */
using System;
using System.Linq;

namespace FBPWrapper
{
public class PropertyInfo: IDisposable
{
   // Private data
   private Guid  m_propSetId;
   private string  m_propId;
   private string  m_propName;
   private string  m_propType;
   private string  m_propValue;

   // Constructor
   public PropertyInfo(Guid propSetId, 
						   string propId, 
						   string propName, 
						   string propType, 
						   string propValue)
   {
      m_propSetId = propSetId;
      m_propId = propId;
      m_propName = propName;
      m_propType = propType;
      m_propValue = propValue;
   }

	//--- Destructor
	~PropertyInfo()
	{
		this.Dispose(false);
	}

	//--- Get the property id
	public string PropId()
   {
	   return m_propId;
   }

	//--- Get the property name
	public string PropName()
   {
	   return m_propName;
   }

	//--- Get the property type
	public string PropType()
   {
	   return m_propType;
   }

	//--- Get the property value
	public string PropValue()
   {
	   return m_propValue;
   }

	/// <summary>
	/// Only the finalizer path, where disposing is false, reaches finalize(). An explicit Dispose()
	/// passes true and skips it.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if ( !disposing )
		{
			finalize();
		}
		return;
	}


	public void Dispose()
	{
		Dispose(true);
		// Takes the object off the finalization queue, so ~PropertyInfo, and with it finalize(),
		// won't run after an explicit Dispose().
		System.GC.SuppressFinalize(this);
	}

#region Finalize
void finalize() {}

#endregion
}



public class PropertyMgr: IDisposable
{
  
	// --- Private data

	//Reference to the Property support object
	unsafe FBPxPropertyFilenameSupport *m_propSupport;

	// Reference to the Property Manager object
	unsafe FBPxPropertyManager *m_propManager;

	// Default constructor
	public PropertyMgr()
	{
		// Pointer fields can only be assigned inside an unsafe context.
		unsafe
		{
			m_propSupport = null;
			m_propManager = null;
		}
	}

	~PropertyMgr()
	{
		this.Dispose(false);
	}
		
	// Method to Get the FBxPropertyType from string
	private eFBxPropertyType GetFBxPropertyType(string typeStr)
	{
		// ToUpper makes the match case-insensitive, so "numeric" gives kFBPropertyTypeNumber. An
		// unmatched name such as "float" falls to kFBPropertyTypeStruct, and a null typeStr throws
		// NullReferenceException.
		if (typeStr.ToUpper() ==  "STRING")
		    return eFBxPropertyType.kFBPropertyTypeStruct;
		else if (typeStr.ToUpper() ==  "NUMERIC")
			return eFBxPropertyType.kFBPropertyTypeNumber;
		else	if (typeStr.ToUpper() ==  "INT")
			return eFBxPropertyType.kFBPropertyTypeInt;
		else if (typeStr.ToUpper() ==  "BOOL")
			return eFBxPropertyType.kFBPropertyTypeBool;
		else 	if (typeStr.ToUpper() ==  "DATETIME")
			return eFBxPropertyType.kFBPropertyTypeDateTime;
		else 	if (typeStr.ToUpper() ==  "IMAGE")
			return eFBxPropertyType.kFBPropertyTypeImage;
		else 
			return eFBxPropertyType.kFBPropertyTypeStruct;
	}

	protected virtual void Dispose(bool disposing)
	{
		if ( !disposing )
		{
			finalize();
		}
		return;
	}


	public void Dispose()
	{
		Dispose(true);
		// As in PropertyInfo, this keeps ~PropertyMgr from later calling Dispose(false).
		System.GC.SuppressFinalize(this);
	}

#region Finalize
void finalize() {}

#endregion

}
}
