namespace Connectivity.VaultContent
{
    //
    // NOTE: Do not modify this file since it is auto-generated
    // You should ALWAYS use the MSBuild target "MarkupResource" to
    // generate this code.
    //
    /// <summary>
    /// <para>
    /// This is the VaultContent component's resource header file. It is a
    /// generated file which should not be modified directly. To regenerate it
    /// use the MSBuild target named "MarkupResource".
    /// </para>
    /// <para>
    /// Note: Resource files (i.e., *.bin) for different language are automatically
    /// selected based on the culture specified in this file.
    /// </para>
    /// </summary>
    #region Resource Class
    [System.CodeDom.Compiler.GeneratedCodeAttribute(
                    "System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(
                        "Microsoft.Performance",
                        "CA1811:AvoidUncalledPrivateCode")]
        internal Resource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(
                        global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp =
                         new global::System.Resources.ResourceManager(
                             "Connectivity.VaultContent.Resource",
                             typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(
                        global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string PropertyDisplayName_Contents
        {
            get
            {
                return ResourceManager.GetString("PropertyDisplayName_Contents",
                                                  resourceCulture);
            }
        }

        internal static string PropertyDisplayName_FileName
        {
            get
            {
                return ResourceManager.GetString("PropertyDisplayName_FileName",
                                                  resourceCulture);
            }
        }

        internal static string PropertyDisplayName_FileType
        {
            get
            {
                return ResourceManager.GetString("PropertyDisplayName_FileType",
                                                  resourceCulture);
            }
        }

        internal static string PropertyDisplayName_MasterId
        {
            get
            {
                return ResourceManager.GetString("PropertyDisplayName_MasterId",
                                                  resourceCulture);
            }
        }

        internal static string PropertyDisplayName_ResourceId
        {
            get
            {
                return ResourceManager.GetString("PropertyDisplayName_ResourceId",
                                                  resourceCulture);
            }
        }
    }
    #endregion Resource Class
}
