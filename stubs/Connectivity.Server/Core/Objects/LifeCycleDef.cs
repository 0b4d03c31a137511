// Stand-in for the server core's Connectivity.Core.Objects.LifeCycleDef: a life cycle state as the core
// hands it out; the item life cycle states (Connectivity.Product.Objects.LifeCycleDef) are of this kind.
namespace Connectivity.Core.Objects
{
    public partial class LifeCycleDef : Connectivity.Product.Objects.LifeCycleDef
    {
    }
}
