/*
 * Thin file-specific subclasses of the core add-property and remove-property edit classes. Each
 * one only forwards its constructor arguments to its base class and adds no behavior of its own.
 */
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Document.Objects;
using Connectivity.Core.Util;
using objects = Connectivity.Core.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public class FileAddPropertyEditEntities : AddPropertyEditEntities
    {
        public FileAddPropertyEditEntities(long[] addedPropDefIds, string entityClassName, bool doComplianceCheck) : base(addedPropDefIds, entityClassName, doComplianceCheck) { }
    }

    public class FileRemovePropertyEditEntities : RemovePropertyEditEntities
    {
        public FileRemovePropertyEditEntities(long[] removedPropDefIds) : base(removedPropDefIds) { }
    }

}
