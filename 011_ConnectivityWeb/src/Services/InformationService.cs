/*
 * Exposes an XmlSerializer-formatted WCF endpoint that answers server-information queries by
 * handing each call to a fresh Connectivity.Core.Services.InformationService. Each operation
 * builds that core service, calls the method of the same name and, for list results, turns the
 * returned ArrayList into web objects through Product.ToArray or Facility.ToArray. No state is
 * kept between calls, since every operation creates its own core instance.
 */
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Web.Services.Objects;

namespace Connectivity.Web.Services
{
    /// <summary>
    /// We own all the information in this object.  Therefore we can cache this information aggresively
    /// on the client side.  Cache for many hours, or maybe even cache until we're going to make an explicit call.
    /// </summary>
    [XmlSerializerFormat]
    [ServiceContract( Name = m_ServiceName, Namespace = UriUID )]
    [ServiceBehavior( Namespace = UriUID )]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class InformationService
    {
        protected const string m_ServiceName = "InformationService";
        /// <summary>
        /// Serves as the contract and behavior namespace and as the prefix of every operation
        /// Action, so GetServerName's Action is UriUID followed by /GetServerName.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/InformationService";
        
        #region IInformationService Members

        [OperationContract(Action = UriUID + "/GetServerName")]
        public string GetServerName()
        {
            Connectivity.Core.Services.InformationService baseInformationService = new Connectivity.Core.Services.InformationService();
            return baseInformationService.GetServerName();
        }

        [OperationContract(Action = UriUID + "/GetSupportedProducts")]
        public Objects.Product[] GetSupportedProducts()
        {
            Connectivity.Core.Services.InformationService baseInformationService = new Connectivity.Core.Services.InformationService();
            // An empty list reaches the caller as null rather than an empty array, because ToArray
            // returns null when Count is zero.
            ArrayList sp = baseInformationService.GetSupportedProducts();
            return Objects.Product.ToArray(sp);
        }

        [OperationContract(Action = UriUID + "/GetSupportedFacilities")]
        public Facility[] GetSupportedFacilities()
        {
            Connectivity.Core.Services.InformationService baseInformationService = new Connectivity.Core.Services.InformationService();
            ArrayList sf = baseInformationService.GetSupportedFacilities();
            // Same null-on-empty rule; a null entry in the list makes the Facility constructor
            // throw XmlSerializeException.
            return Facility.ToArray(sf);
        }

        [OperationContract(Action = UriUID + "/GetSystemProducts")]
        public Objects.Product[] GetSystemProducts()
        {
            Connectivity.Core.Services.InformationService baseInformationService = new Connectivity.Core.Services.InformationService();
            ArrayList sp = baseInformationService.GetSystemProducts();
            return Objects.Product.ToArray(sp);
        }

        [OperationContract(Action = UriUID + "/GetSystemFacilities")]
        public Facility[] GetSystemFacilities()
        {
            Connectivity.Core.Services.InformationService baseInformationService = new Connectivity.Core.Services.InformationService();
            ArrayList sf = baseInformationService.GetSystemFacilities();
            return Facility.ToArray(sf);
        }


        #endregion
    }
}
