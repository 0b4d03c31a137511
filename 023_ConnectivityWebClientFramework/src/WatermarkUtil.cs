/*
 * Builds watermark settings from a web-service `Wmark` and passes them with a file name to a
 * native DLL that watermarks a DWF file. `ConvertWatermarkTextBaseOnProperty` can first replace
 * compliance codes in the watermark text with readable strings. `ConvertDWFWatermark` then maps
 * the text, color, font, size and location into `WMParameters`. A caller wraps that struct in
 * `DWFInputFile` and hands it to `WatermarkDWFFile`, which turns the native return code or any
 * exception into a boolean.
 */
namespace Connectivity.WebClient.Framework
{
    using Autodesk.Connectivity.WebServices;
    using Connectivity.Request.Document.Currency;
    using static Connectivity.Request.Document.Currency.PropertyValues;
    using Connectivity.Services.Item;
    using Connectivity.Shared.Logging;
    using System;
    using System.Runtime.InteropServices;

    public class WatermarkUtil
    {
        /// <summary>
        /// The DLL is loaded by this relative path on the first call. If the library or its
        /// `DoWatermark` export can't be found, the call throws, and `WatermarkDWFFile` catches
        /// that.
        /// </summary>
        [DllImport(@"..\DWFMergerUtil\DWFMergerUtil.dll", CharSet=CharSet.Auto, EntryPoint="DoWatermark")]
        public static extern int DoWatermark(DWFInputFile inputFile, string outputFileName);
        /// <summary>
        /// Returns true only when the native code returns zero. Non-zero codes give false without
        /// logging, while exceptions are logged and also give false.
        /// </summary>
        public static bool WatermarkDWFFile(DWFInputFile inputFile, string outputFileName)
        {
            try
            {
                int result = DoWatermark(inputFile, outputFileName);
                if (result != 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                Logger.LogError(exp, "Fail to watermark a dwf file.");
                return false;
            }
        }

        public static WMParameters ConvertDWFWatermark(Wmark ispWatermark)
        {
            WMParameters parameters = default(WMParameters);
            // Type and State both zero means no watermark is applied, so empty text is sent. Any
            // other combination takes its text from `DocumentProxyConverter.CheckWaterMarkText`.
            if ((ispWatermark.Typ == 0)
                && (ispWatermark.State == 0))
            {
                parameters.m_waterMarkText = string.Empty;
            }
            else
            {
                parameters.m_waterMarkText = DocumentProxyConverter.CheckWaterMarkText(ispWatermark);
            }
            // The color channels and font name are copied as they are, with no range check before
            // they reach native code.
            parameters.m_colorAlpha = ispWatermark.Alpha;
            parameters.m_colorBlue = ispWatermark.Blue;
            parameters.m_fontName = ispWatermark.FontName;
            parameters.m_colorGreen = ispWatermark.Green;
            parameters.m_colorRed = ispWatermark.Red;
            // Any size other than small or large, including an unrecognized value, becomes Medium.
            switch (ispWatermark.Size)
            {
                case WmarkSize.kWmarkSizeSmall:
                    parameters.m_size = DWFWatermark.Size.Small;
                    break;

                case WmarkSize.kWmarkSizeLarge:
                    parameters.m_size = DWFWatermark.Size.Large;
                    break;

                default:
                    parameters.m_size = DWFWatermark.Size.Medium;
                    break;
            }
            // Any location other than border or horizontal, including an unrecognized value,
            // becomes Diagonal.
            switch (ispWatermark.Loc)
            {
                case WmarkLoc.kWmarkLocBorder:
                    parameters.m_position = DWFWatermark.Location.Border;
                    break;

                case WmarkLoc.kWmarkLocHorizontal:
                    parameters.m_position = DWFWatermark.Location.Horizontal;
                    break;

                default:
                    parameters.m_position = DWFWatermark.Location.Diagonal;
                    break;
            }
            return parameters;
        }

        /// <summary>
        /// The text is rewritten only when there is exactly one entity class id and exactly one
        /// property definition id. A null array or one with a different length leaves Text
        /// untouched.
        /// </summary>
        public static void ConvertWatermarkTextBaseOnProperty(ref Wmark itemWaterMark)
        {
            if (((itemWaterMark.EntClassIdArray != null) && (itemWaterMark.EntClassIdArray.Length == 1)) && ((itemWaterMark.PropDefIdArray != null) && (itemWaterMark.PropDefIdArray.Length == 1)))
            {
                string text = itemWaterMark.Text;
                long propDefId = itemWaterMark.PropDefIdArray[0];
                // Only the item and file compliance properties, both plain and version, are
                // translated. For any other property the text is written back unchanged.
                if (((((propDefId == ItemGateway.PropertyCompliance) || (propDefId == ItemGateway.PropertyComplianceVer)) || (propDefId == FileGateway.PropertyComplianceId)) || (propDefId == FileGateway.PropertyComplianceVerId)))
                {
                    try
                    {
                        // Text that is not an integer, or lies outside the int range, makes
                        // Convert throw. The empty catch then keeps the raw text. A number
                        // matching no case below also stays as the raw number.
                        ComplianceEnum compliance = (ComplianceEnum) Convert.ToInt32(text);
                        switch (compliance)
                        {
                            case ComplianceEnum.Compliant:
                                text = ComplianceStrings.Compliant;
                                break;

                            case ComplianceEnum.NonCompliantFormat:
                                text = ComplianceStrings.NonCompliantFormat;
                                break;

                            case ComplianceEnum.NonCompliantWriteBack:
                                text = ComplianceStrings.NonCompliantWriteBack;
                                break;

                            case ComplianceEnum.NonCompliantWriteBackAndFormat:
                                text = ComplianceStrings.NonCompliantWriteBackAndFormat;
                                break;

                            case ComplianceEnum.CompliancePending:
                                text = ComplianceStrings.CompliancePending;
                                break;

                            case ComplianceEnum.ComplianceError:
                                text = ComplianceStrings.ComplianceError;
                                break;

                            case ComplianceEnum.NotCalculated:
                                text = ComplianceStrings.NotCalculated;
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                // The assignment goes through the ref argument, so the caller sees the translated
                // text.
                itemWaterMark.Text = text;
            }
        }

        public class DWFWatermark
        {
            /// <summary>
            /// These values travel to the native DLL as the enum's underlying int inside
            /// `WMParameters`, so the numbers must match what the DLL expects.
            /// </summary>
            public enum Location
            {
                Diagonal = 1,
                Horizontal = 2,
                Border = 3
            }

            public enum Size
            {
                Small = 1,
                Medium = 2,
                Large = 3
            }
        }

        /// <summary>
        /// Sequential layout fixes the field order seen by native code. The string is passed as a
        /// pointer to a wide-character string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct DWFInputFile
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_fileName;
            /// <summary>
            /// The parameters are embedded inline in this struct, not passed as a pointer.
            /// </summary>
            public WatermarkUtil.WMParameters m_params;
            public DWFInputFile(string fileName, WatermarkUtil.WMParameters parameters)
            {
                this.m_fileName = fileName;
                this.m_params = parameters;
            }

            /// <summary>
            /// Only the file name is returned; the watermark parameters are left out.
            /// </summary>
            public override string ToString()
            {
                return this.m_fileName;
            }
        }

        /// <summary>
        /// Field order and types form the native contract. Reordering, adding or retyping a field
        /// would shift every field after it for the DLL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct WMParameters
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_waterMarkText;
            public int m_colorRed;
            public int m_colorGreen;
            public int m_colorBlue;
            public int m_colorAlpha;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_fontName;
            public WatermarkUtil.DWFWatermark.Size m_size;
            public WatermarkUtil.DWFWatermark.Location m_position;
        }
    }
}
