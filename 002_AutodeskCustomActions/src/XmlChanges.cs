/*
 * Defines the edit operations that an XML change list deserializes into. Each change carries an
 * XPath that resolveXpath turns into matching nodes in the target document, and each subclass then
 * sets values on, appends copies under, or removes those nodes.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.CustomActions
{
    abstract public class XmlChange
    {
        [XmlAttribute]
        public string XPath;
 
        abstract public void ApplyChange(XmlDocument target);

        protected XmlNodeList resolveXpath(XmlDocument targetdoc)
        {
            if (XPath == null)
            {
                throw new System.Exception(Resources.GetString("errorXpathEmpty"));
            }

            return targetdoc.SelectNodes(XPath);
        }
    }

    public class XmlNodeSetvalue : XmlChange
    {
        [XmlAttribute]
        public string Value;

        public override void ApplyChange(XmlDocument targetdoc)
        {
            foreach (XmlNode targetnode in resolveXpath(targetdoc) )
            {
                // Value can be set only on node kinds such as attributes and text, so an element
                // selected here makes the setter throw.
                targetnode.Value = Value;
            }
        }
    }

    public class XmlNodeInsert : XmlChange
    {
        [XmlAnyElement]
        public XmlNode[] Nodes;

        public override void ApplyChange(XmlDocument targetdoc)
        {
            foreach (XmlNode targetnode in resolveXpath(targetdoc))
            {
                foreach (XmlNode srcnode in Nodes)
                {
                    // ImportNode deep-copies the source node into targetdoc, so each matched
                    // target gets its own copy, since a node from another document cannot be
                    // appended directly.
                    targetnode.AppendChild( targetdoc.ImportNode( srcnode, true ));
                }
            }
       }
    }

    public class XmlNodeDelete : XmlChange
    {
        public override void ApplyChange(XmlDocument targetdoc)
        {
            foreach (XmlNode node in resolveXpath(targetdoc))
            {
                node.ParentNode.RemoveChild(node);
            }
       }
    }

    public class XmlChanges
    {
        /// <summary>
        /// Each attribute maps an element named after the type to that subclass, so a mixed list
        /// deserializes in its written order.
        /// </summary>
        [XmlElement(typeof(XmlNodeSetvalue))]
        [XmlElement(typeof(XmlNodeInsert))]
        [XmlElement(typeof(XmlNodeDelete))]
        public XmlChange[] ChangeList;    
    }
}
