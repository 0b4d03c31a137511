// Stand-in for the server core's Connectivity.Core.Services.InformationService: the server's name and
// the products and facilities of its configuration (Connectivity.Core.Util.FacilityConfiguration).
using System;
using System.Collections;
using System.Linq;
using Connectivity.Core.Util;

namespace Connectivity.Core.Services
{
    public partial class InformationService
    {
        public string GetServerName() { return Environment.MachineName; }

        public ArrayList GetSystemProducts() { return new ArrayList(FacilityConfiguration.Instance().Products); }

        public ArrayList GetSupportedProducts() { return new ArrayList(FacilityConfiguration.Instance().Products.Cast<Util.Product>().Where(p => p.Supported).ToList()); }

        public ArrayList GetSystemFacilities() { return new ArrayList(FacilityConfiguration.Instance().Facilities); }

        public ArrayList GetSupportedFacilities() { return new ArrayList(FacilityConfiguration.Instance().Facilities.Cast<Facility>().Where(f => f.Supported).ToList()); }
    }
}
