/*
 * Contract through which an option object gives a GUI its entries, owner and visibility.
 */
using System.Collections.Generic;

namespace DWFGenerator.DWFLibrary.Utils
{
    public interface IPublishOptionGuiPopulator
    {
        List<PublishOptionProperty> OptionList { get; }
        object PublishOptionClass { get; }
        bool VisibleInGUI { get;}
    }
}
