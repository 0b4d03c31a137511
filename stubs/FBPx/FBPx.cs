// Stands in for the native C++ "FBPx" property manager that FBPWrapper.PropertyMgr holds pointers to:
// the classes FBPxPropertyManager and FBPxPropertyFilenameSupport and the property-type codes
// eFBxPropertyType. The native library is not on this machine and is not rebuilt; these declarations
// only let the wrapper compile. Nothing reads or writes properties through them.

public struct FBPxPropertyManager
{
}

public struct FBPxPropertyFilenameSupport
{
}

public enum eFBxPropertyType
{
    kFBPropertyTypeStruct,
    kFBPropertyTypeNumber,
    kFBPropertyTypeInt,
    kFBPropertyTypeBool,
    kFBPropertyTypeDateTime,
    kFBPropertyTypeImage,
}
