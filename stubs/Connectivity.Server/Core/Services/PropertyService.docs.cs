// Stand-in for the server core's Connectivity.Core.Services.PropertyService (see PropertyService.cs): what 018's v16
// DocumentService also calls: display names of property definitions, and the definitions that basic search uses.
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Objects;

namespace Connectivity.Core.Services
{
    public partial class PropertyService
    {
        public PropertyDefinition SetPropertyDefinitionDisplayName(long propertyDefinitionId, string displayName)
        {
            FindDefinition(propertyDefinitionId);
            CheckNames(null, displayName, propertyDefinitionId);
            Definitions.Update(propertyDefinitionId, d => d.DisplayName = displayName);
            return Definitions.Find(propertyDefinitionId);
        }

        /// <summary>Renames several definitions: displayNames[i] is the new name of propertyDefinitionIds[i].</summary>
        public List<PropertyDefinition> SetPropertyDefinitionsDisplayNames(long[] propertyDefinitionIds, string[] displayNames)
        {
            propertyDefinitionIds = propertyDefinitionIds ?? new long[0];
            if (displayNames == null || displayNames.Length != propertyDefinitionIds.Length)
                throw new Exceptions.EncodableException(Exceptions.CoreErrCodes.INVALID_INPUT_PARAMS, "displayNames");
            return propertyDefinitionIds.Select((id, i) => SetPropertyDefinitionDisplayName(id, displayNames[i])).ToList();
        }

        public long[] GetAllBasicSearchPropertyDefinitions()
        {
            return Definitions.Where(d => d.BasicSearch).Select(d => d.Id).ToArray();
        }
    }
}
