/*
 * Enumerations naming Windows versions, IIS versions and service pack levels. Undefined is 0 in OS
 * and IISVer; ServicePack uses -1 for UNKNOWN so NONE is 0 and SP1 to SP9 equal their numbers.
 */
namespace TalnoVel
{
    #region non-modified

    public enum OS
    {
        Undefined = 0,
        Unknown,
        Win95,
        Win98,
        Win98Se,
        WinMe,
        WinNT3_51,
        WinNT4_0,
        Win2000,
        WinXP,
        Win2003,
        WinVista,
        Win7,
        Win2008,
        Win8,
        Win2012
    };

    public enum IISVer
    {
        Undefined = 0,
        NO_IIS ,
        Unknown,
        IIS4X,
        IIS50,
        IIS51,
        IIS60,
        IIS70,
        IIS80
    };

    public enum ServicePack
    {
        UNKNOWN = -1,
        NONE = 0,
        SP1,
        SP2,
        SP3,
        SP4,
        SP5,
        SP6,
        SP7,
        SP8,
        SP9
    };
    #endregion
}
