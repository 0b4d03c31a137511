/*
 * Wraps a server-side category configuration for XML, pairing the converted Category with its
 * supported behavior classes. Set builds both parts from the server object through Category's
 * constructor and SupportedBehaviorClass.ToArray. ToArray converts a whole list by calling the
 * constructor for each element.
 */
using Connectivity.Core.Behaviors;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("CatCfg")]
    public class CategoryCfg
    {
        #region "PUBLIC MEMBERS"
        [XmlElement(ElementName = "Cat")]
        public Category m_category;

        [XmlArray(ElementName = "BhvCfgArray")]
        [XmlArrayItem(ElementName = "SuppBehClass")]
        public SupportedBehaviorClass[] m_supportedBehaviorClasses;
        #endregion

        #region "CTORS"
        public CategoryCfg()
        {
            
        }

        public CategoryCfg(Core.Behaviors.Objects.CategoryCfg srvSideObj)
        {
            Set(srvSideObj);
        }
        #endregion

        public void Set(Core.Behaviors.Objects.CategoryCfg srvSideObj)
        {
            if (null == srvSideObj)
            {
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.CategoryCfg));
            }

            // A null Category on the server object makes Category.Set throw, and the whole
            // conversion fails with it.
            m_category = new Category(srvSideObj.Category);
            m_supportedBehaviorClasses = SupportedBehaviorClass.ToArray(
                            srvSideObj.SupportedBehaviorClasses);
        }

        public static CategoryCfg[] ToArray(
            System.Collections.Generic.List<Core.Behaviors.Objects.CategoryCfg> inCats)
        {
            // Null or empty input gives null. A null element is not skipped here, so its
            // constructor throws.
            if (null == inCats || inCats.Count < 1)
            {
                return null;
            }

            CategoryCfg[] ret = new CategoryCfg[inCats.Count];
            for (int i = 0; i < inCats.Count; ++i)
            {
                ret[i] = new CategoryCfg(inCats[i]);
            }

            return ret;
        }
    }
}
