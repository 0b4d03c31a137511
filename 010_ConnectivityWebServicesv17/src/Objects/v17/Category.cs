/*
 * Converts the content library's category data between core objects and XML-serializable wire
 * types. The data covered is localized names, domains, categories with their parameters and
 * attributes, category lists, parameter values and icons. Each wire type has a parameterless
 * constructor for XmlSerializer and public fields mapped to short attribute or element names. Core
 * objects become wire objects through constructors or static ToArray methods, and wire objects
 * become core objects through static ToServiceObject methods. Category and CategoryParameter reuse
 * the LocalizedName and nested CategoryAttribute helpers, and Category recurses into its
 * sub-categories in both directions. Null handling differs per method, so a round trip can turn a
 * null collection into an empty one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    // The content library's wire objects for category domains, categories and their parameters, which no
    // file of the product holds: written from their callers in ContentService, in the style of the other
    // v17 objects.

    [XmlType("LocName")]
    public class LocalizedName
    {
        [XmlAttribute(AttributeName = "Lang")]
        public string LanguageId;
        [XmlAttribute(AttributeName = "Name")]
        public string Name;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// the fields.
        /// </summary>
        public LocalizedName() { }

        public LocalizedName(string languageId, string name)
        {
            LanguageId = languageId;
            Name = name;
        }

        /// <summary>
        /// A null dictionary gives null, but an empty one gives an empty array, not null. The array
        /// follows the dictionary's enumeration order, with one LocalizedName per key and value.
        /// </summary>
        public static LocalizedName[] ToArray(Connectivity.Content.Objects.LocalizedNameDictionary names)
        {
            if (names == null)
                return null;
            List<LocalizedName> webObjs = new List<LocalizedName>();
            foreach (KeyValuePair<string, string> name in names)
                webObjs.Add(new LocalizedName(name.Key, name.Value));
            return webObjs.ToArray();
        }

        /// <summary>
        /// Never returns null, because a null array is treated as empty. A wire object sent without
        /// display names therefore becomes an empty dictionary, and each element is added under its
        /// LanguageId.
        /// </summary>
        public static Connectivity.Content.Objects.LocalizedNameDictionary ToServiceObject(LocalizedName[] names)
        {
            Connectivity.Content.Objects.LocalizedNameDictionary srvObj = new Connectivity.Content.Objects.LocalizedNameDictionary();
            foreach (LocalizedName name in names ?? new LocalizedName[0])
                srvObj.Add(name.LanguageId, name.Name);
            return srvObj;
        }
    }

    [XmlType("Domain")]
    public class Domain
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "Hidden")]
        public bool m_hidden;

        public Domain() { }

        /// <summary>
        /// There is no null check here, so a null domain fails on the first field read. Category's
        /// constructor, by contrast, throws XmlSerializeException for null.
        /// </summary>
        public Domain(Connectivity.Content.Objects.Domain domain)
        {
            m_id = domain.Id;
            m_name = domain.Name;
            m_hidden = domain.Hidden;
        }

        /// <summary>
        /// Expects a non-null array and keeps its length and order: three core domains give three
        /// wire domains at indexes 0 to 2.
        /// </summary>
        public static Domain[] ToArray(Connectivity.Content.Objects.Domain[] domains)
        {
            Domain[] webObjs = new Domain[domains.Length];
            for (int i = 0; i < domains.Length; i++)
                webObjs[i] = new Domain(domains[i]);
            return webObjs;
        }
    }

    [XmlType("CatParam")]
    public class CategoryParameter
    {
        [XmlAttribute(AttributeName = "Id")]
        public Guid m_internalName;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "DataType")]
        public string m_dataType;
        [XmlAttribute(AttributeName = "Unit")]
        public string m_unit;
        [XmlArray(ElementName = "DispNameArray")]
        [XmlArrayItem(ElementName = "DispName")]
        public LocalizedName[] m_displayNames;
        [XmlArray(ElementName = "AttrArray")]
        [XmlArrayItem(ElementName = "Attr")]
        public Category.CategoryAttribute[] m_attributes;

        public CategoryParameter() { }

        /// <summary>
        /// Display names go through LocalizedName.ToArray and attributes through
        /// CategoryAttribute.ToArray. As a result, an empty attribute dictionary arrives here as a
        /// null array, while an empty name dictionary arrives as an empty array.
        /// </summary>
        public CategoryParameter(Connectivity.Content.Objects.CategoryParameter param)
        {
            m_internalName = param.InternalName;
            m_name = param.Name;
            m_dataType = param.DataType;
            m_unit = param.Unit;
            m_displayNames = LocalizedName.ToArray(param.DisplayNames);
            m_attributes = Category.CategoryAttribute.ToArray(param.Attributes);
        }

        /// <summary>
        /// Null gives null. Otherwise display names and attributes come back as non-null
        /// collections, which are empty when the wire arrays were null.
        /// </summary>
        public static Connectivity.Content.Objects.CategoryParameter ToServiceObject(CategoryParameter param)
        {
            if (param == null)
                return null;
            return new Connectivity.Content.Objects.CategoryParameter
            {
                InternalName = param.m_internalName, Name = param.m_name, DataType = param.m_dataType, Unit = param.m_unit,
                DisplayNames = LocalizedName.ToServiceObject(param.m_displayNames), Attributes = Category.CategoryAttribute.ToServiceObject(param.m_attributes)
            };
        }
    }

    [XmlType("Cat")]
    public class Category
    {
        [XmlType("CatAttr")]
        public class CategoryAttribute
        {
            [XmlAttribute(AttributeName = "Name")]
            public string Name;
            [XmlAttribute(AttributeName = "Val")]
            public string Value;

            /// <summary>
            /// Null and empty both give null, so a category or parameter without attributes carries
            /// no attribute items on the wire.
            /// </summary>
            public static CategoryAttribute[] ToArray(Dictionary<string, string> attributes)
            {
                if (attributes == null || attributes.Count == 0)
                    return null;
                List<CategoryAttribute> webObjs = new List<CategoryAttribute>();
                foreach (KeyValuePair<string, string> attribute in attributes)
                    webObjs.Add(new CategoryAttribute { Name = attribute.Key, Value = attribute.Value });
                return webObjs.ToArray();
            }

            /// <summary>
            /// Uses the indexer, so a repeated Name keeps the last Value: [A=1, A=2] gives {A: 2}.
            /// A null array gives an empty dictionary.
            /// </summary>
            public static Dictionary<string, string> ToServiceObject(CategoryAttribute[] attributes)
            {
                Dictionary<string, string> srvObj = new Dictionary<string, string>();
                foreach (CategoryAttribute attribute in attributes ?? new CategoryAttribute[0])
                    srvObj[attribute.Name] = attribute.Value;
                return srvObj;
            }
        }

        [XmlAttribute(AttributeName = "Id")]
        public Guid m_internalName;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "Icon")]
        public string m_icon;
        /// <summary>
        /// Unlike the array fields, a Guid field is never left out of the XML, so Parent is always
        /// written.
        /// </summary>
        [XmlAttribute(AttributeName = "Parent")]
        public Guid m_parent;
        [XmlArray(ElementName = "DispNameArray")]
        [XmlArrayItem(ElementName = "DispName")]
        public LocalizedName[] m_displayNames;
        [XmlArray(ElementName = "AttrArray")]
        [XmlArrayItem(ElementName = "Attr")]
        public CategoryAttribute[] m_attributes;
        [XmlArray(ElementName = "ParamArray")]
        [XmlArrayItem(ElementName = "Param")]
        public CategoryParameter[] m_parameters;
        /// <summary>
        /// Sub-categories reuse the Cat element name, so a tree of any depth serializes by nesting
        /// the same type.
        /// </summary>
        [XmlArray(ElementName = "SubCatArray")]
        [XmlArrayItem(ElementName = "Cat")]
        public Category[] m_subCategories;

        public Category() { }

        /// <summary>
        /// Converts the whole subtree, because each sub-category passes back through this
        /// constructor. A null child anywhere in the tree throws XmlSerializeException and ends the
        /// whole conversion.
        /// </summary>
        public Category(Connectivity.Content.Objects.Category category)
        {
            if (category == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.Category));
            m_internalName = category.InternalName;
            m_name = category.Name;
            m_icon = category.Icon;
            m_parent = category.Parent;
            m_displayNames = LocalizedName.ToArray(category.DisplayNames);
            m_attributes = CategoryAttribute.ToArray(category.Attributes);
            // A null Parameters or SubCategories list leaves the field null; ToServiceObject later
            // turns that null into an empty list.
            if (category.Parameters != null)
                m_parameters = category.Parameters.ConvertAll(p => new CategoryParameter(p)).ToArray();
            if (category.SubCategories != null)
                m_subCategories = category.SubCategories.ConvertAll(c => new Category(c)).ToArray();
        }

        /// <summary>
        /// Mirrors the constructor but is lenient with nulls: a wire category whose m_parameters is
        /// null comes back with an empty Parameters list. Sub-categories recurse through this same
        /// method, and a null element inside m_subCategories stays null in the resulting list.
        /// </summary>
        public static Connectivity.Content.Objects.Category ToServiceObject(Category category)
        {
            if (category == null)
                return null;
            return new Connectivity.Content.Objects.Category
            {
                InternalName = category.m_internalName, Name = category.m_name, Icon = category.m_icon, Parent = category.m_parent,
                DisplayNames = LocalizedName.ToServiceObject(category.m_displayNames), Attributes = CategoryAttribute.ToServiceObject(category.m_attributes),
                Parameters = new List<CategoryParameter>(category.m_parameters ?? new CategoryParameter[0]).ConvertAll(CategoryParameter.ToServiceObject),
                SubCategories = new List<Category>(category.m_subCategories ?? new Category[0]).ConvertAll(ToServiceObject)
            };
        }
    }

    [XmlType("CatList")]
    public class CategoryList
    {
        [XmlAttribute(AttributeName = "Domain")]
        public string m_domain;
        [XmlArray(ElementName = "CatArray")]
        [XmlArrayItem(ElementName = "Cat")]
        public Category[] m_categories;

        public CategoryList() { }

        /// <summary>
        /// Expects both list and its Categories to be non-null; each category is converted together
        /// with its full subtree.
        /// </summary>
        public CategoryList(Connectivity.Content.Objects.CategoryList list)
        {
            m_domain = list.Domain;
            m_categories = list.Categories.ConvertAll(c => new Category(c)).ToArray();
        }

        /// <summary>
        /// Null gives null, and a null m_categories gives an empty Categories list rather than
        /// null.
        /// </summary>
        public static Connectivity.Content.Objects.CategoryList ToServiceObject(CategoryList list)
        {
            if (list == null)
                return null;
            return new Connectivity.Content.Objects.CategoryList
            {
                Domain = list.m_domain,
                Categories = new List<Category>(list.m_categories ?? new Category[0]).ConvertAll(Category.ToServiceObject)
            };
        }
    }

    [XmlType("CatParamVal")]
    public class CategoryParameterValue
    {
        [XmlAttribute(AttributeName = "FamMoniker")]
        public Guid m_familyMoniker;
        [XmlAttribute(AttributeName = "RowId")]
        public string m_rowId;
        [XmlAttribute(AttributeName = "ParamMoniker")]
        public Guid m_paramMoniker;
        [XmlAttribute(AttributeName = "Val")]
        public string m_value;

        public CategoryParameterValue() { }

        /// <summary>
        /// There is no null check, so a null value fails on the first field read.
        /// </summary>
        public CategoryParameterValue(Connectivity.Content.Objects.CategoryParameterValue value)
        {
            m_familyMoniker = value.FamilyMoniker;
            m_rowId = value.RowId;
            m_paramMoniker = value.ParamMoniker;
            m_value = value.Value;
        }

        /// <summary>
        /// Each element of the ArrayList must be a core CategoryParameterValue, or the cast throws
        /// InvalidCastException. A null or empty list gives null, not an empty array.
        /// </summary>
        public static CategoryParameterValue[] ToArray(ArrayList values)
        {
            if (values == null || values.Count == 0)
                return null;
            CategoryParameterValue[] webObjs = new CategoryParameterValue[values.Count];
            for (int i = 0; i < values.Count; i++)
                webObjs[i] = new CategoryParameterValue((Connectivity.Content.Objects.CategoryParameterValue)values[i]);
            return webObjs;
        }
    }

    [XmlType("CatIcon")]
    public class CategoryIcon
    {
        [XmlAttribute(AttributeName = "CatId")]
        public Guid m_categoryId;
        [XmlAttribute(AttributeName = "Icon")]
        public string m_icon;

        public CategoryIcon() { }

        /// <summary>
        /// Follows the same pattern as CategoryParameterValue.ToArray, but sets the fields inline
        /// because CategoryIcon has no converting constructor. A null element fails on its field
        /// read.
        /// </summary>
        public static CategoryIcon[] ToArray(ArrayList icons)
        {
            if (icons == null || icons.Count == 0)
                return null;
            CategoryIcon[] webObjs = new CategoryIcon[icons.Count];
            for (int i = 0; i < icons.Count; i++)
            {
                Connectivity.Content.Objects.CategoryIcon icon = (Connectivity.Content.Objects.CategoryIcon)icons[i];
                webObjs[i] = new CategoryIcon { m_categoryId = icon.CategoryId, m_icon = icon.Icon };
            }
            return webObjs;
        }
    }
}
