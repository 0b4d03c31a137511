// Stand-in for the content-source result codes (Connectivity.ContentSourceProperties.Currency.ResultEnum): the outcome
// of reading a file's properties. The web tier spells them three ways (018, 019, 020); each spelling names one value.
namespace Connectivity.ContentSourceProperties.Currency
{
    public enum ResultEnum
    {
        Normal = 0, Success_ = Normal, SUCCESS = Normal,
        NoIFilterRegistered = 1, NoFilterRegistered = NoIFilterRegistered, IFILTER_UNREGISTERED = NoIFilterRegistered,
        IFilterError = 2, IFILTER_ERROR = IFilterError,
        FileNotFound = 3, FILE_READ_ERROR = FileNotFound,
    }
}
