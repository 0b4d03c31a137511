// Stand-in for the server core's database: lets the store keep core objects whose properties have
// non-public setters or only a constructor with arguments (see Store.cs).
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Connectivity.Server.Storage
{
    class WritablePropertiesResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            PropertyInfo info = member as PropertyInfo;
            if (!property.Writable && info != null && info.GetSetMethod(true) != null)
                property.Writable = true;
            return property;
        }
    }
}
