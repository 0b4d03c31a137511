using System;
using System.Xml.Serialization;
namespace Connectivity.VaultPro.Configuration.Schema
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class UserDefinedPropertyConfiguration
	{
		private UserDefinedPropertyConfigurationUserDefinedProperties[] userDefinedPropertiesField;
		[System.Xml.Serialization.XmlElementAttribute("UserDefinedProperties")]
		public UserDefinedPropertyConfigurationUserDefinedProperties[] UserDefinedProperties
		{
			get
			{
				return this.userDefinedPropertiesField;
			}
			set
			{
				this.userDefinedPropertiesField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedProperties
	{
		private UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedProperty[] userDefinedPropertyField;
		private string[] textField;
		private string propertySetIdField;
		[System.Xml.Serialization.XmlElementAttribute("UserDefinedProperty")]
		public UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedProperty[] UserDefinedProperty
		{
			get
			{
				return this.userDefinedPropertyField;
			}
			set
			{
				this.userDefinedPropertyField = value;
			}
		}
		[System.Xml.Serialization.XmlTextAttribute()]
		public string[] Text
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PropertySetId
		{
			get
			{
				return this.propertySetIdField;
			}
			set
			{
				this.propertySetIdField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedProperty
	{
		private UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyDefault defaultField;
		private UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyMember[] valueListField;
		private UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyPropertyDefinitionMapping[] propertyDefinitionMappingsField;
		private UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyConstraint[] propertyPolicyField;
		private string[] textField;
		private string nameField;
		private string resKeyField;
		private string dataTypeField;
		private string propertyIdField;
		public UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyDefault Default
		{
			get
			{
				return this.defaultField;
			}
			set
			{
				this.defaultField = value;
			}
		}
		[System.Xml.Serialization.XmlArrayItemAttribute("Member", IsNullable=false)]
		public UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyMember[] ValueList
		{
			get
			{
				return this.valueListField;
			}
			set
			{
				this.valueListField = value;
			}
		}
		[System.Xml.Serialization.XmlArrayItemAttribute("PropertyDefinitionMapping", IsNullable=false)]
		public UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyPropertyDefinitionMapping[] PropertyDefinitionMappings
		{
			get
			{
				return this.propertyDefinitionMappingsField;
			}
			set
			{
				this.propertyDefinitionMappingsField = value;
			}
		}
		[System.Xml.Serialization.XmlArrayItemAttribute("Constraint", IsNullable=false)]
		public UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyConstraint[] PropertyPolicy
		{
			get
			{
				return this.propertyPolicyField;
			}
			set
			{
				this.propertyPolicyField = value;
			}
		}
		[System.Xml.Serialization.XmlTextAttribute()]
		public string[] Text
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ResKey
		{
			get
			{
				return this.resKeyField;
			}
			set
			{
				this.resKeyField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DataType
		{
			get
			{
				return this.dataTypeField;
			}
			set
			{
				this.dataTypeField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PropertyId
		{
			get
			{
				return this.propertyIdField;
			}
			set
			{
				this.propertyIdField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyDefault
	{
		private string valueField;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyMember
	{
		private string resKeyField;
		private byte valueField;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ResKey
		{
			get
			{
				return this.resKeyField;
			}
			set
			{
				this.resKeyField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public byte Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyPropertyDefinitionMapping
	{
		private string fromField;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string from
		{
			get
			{
				return this.fromField;
			}
			set
			{
				this.fromField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class UserDefinedPropertyConfigurationUserDefinedPropertiesUserDefinedPropertyConstraint
	{
		private string typeField;
		private string valueField;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}
}
