/*
 * Checks the DWF publish settings classes through an XmlSerializer round trip. Each option set
 * must keep its subclass and unknown elements must survive, and Merge, ItemByID, OptionList and
 * PublishResult must behave as the asserts expect. Save and Load work on strings, so no file is
 * touched.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DWFGenerator.DWFLibrary.Utils;
using Xunit;

namespace Libraries.Tests
{
    // 026: the DWF publish settings, saved and read with XmlSerializer as the settings store does.
    public class PublishOptionsTests
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PublishOptions));

        private static string Save(PublishOptions options)
        {
            var writer = new StringWriter();
            Serializer.Serialize(writer, options);
            return writer.ToString();
        }

        private static PublishOptions Load(string xml)
        {
            return (PublishOptions)Serializer.Deserialize(new StringReader(xml));
        }

        [Fact]
        public void SaveAndLoad_KeepsEachOptionSetWithItsClass()
        {
            var inventor = new InvR2014Option_3D { ScreenshotDPI = 150, PublishMode = PublishModel.CompleteDWFPublish };
            var revit = new Revit2012Option { DWFType = DWFTypeEnum.DWFx };
            // The Civil3D item is left at its defaults; its ID comes back from its class alone.
            string xml = Save(new PublishOptions { Items = new PublishOption[] { inventor, new ACADPageSetupOption_Civil3D(), revit } });

            // The xsi:type attribute is what lets Load rebuild the right subclass.
            Assert.Contains("xsi:type=\"Revit2012Option\"", xml);
            PublishOptions loaded = Load(xml);
            var inventorBack = Assert.IsType<InvR2014Option_3D>(loaded.Items[0]);
            Assert.Equal(150, inventorBack.ScreenshotDPI);
            Assert.Equal(PublishModel.CompleteDWFPublish, inventorBack.PublishMode);
            Assert.Equal(OptionCategoryID.DWF_OPTIONS_AUTOCAD_CIVIL3D, Assert.IsType<ACADPageSetupOption_Civil3D>(loaded.Items[1]).ID);
            Assert.Equal(DWFTypeEnum.DWFx, Assert.IsType<Revit2012Option>(loaded.Items[2]).DWFType);
        }

        // Elements this version does not know are kept and written back.
        [Fact]
        public void Load_KeepsUnknownElements()
        {
            // The unknown element is placed inside the first item's Category element, just before
            // that element closes.
            string xml = Save(new PublishOptions { Items = new PublishOption[] { new Revit2012Option() } })
                .Replace("</Category>", "<FutureOption>7</FutureOption></Category>");

            PublishOptions loaded = Load(xml);

            // It is kept in m_newMembers and written out again on the next Save.
            Assert.Equal("FutureOption", loaded.Items[0].m_newMembers.Single().Name);
            Assert.Contains("<FutureOption>7</FutureOption>", Save(loaded));
        }

        // The right-hand side wins, and IDs match without regard to case.
        [Fact]
        public void Merge_RightSideWins()
        {
            var inventor = new InvR2014Option_2D();
            var options = new PublishOptions { Items = new PublishOption[] { inventor, new Revit2012Option() } };
            // This ID differs from the original Revit item's only in case.
            var newRevit = new Revit2012Option { ID = OptionCategoryID.DWF_OPTIONS_REVIT_2012.ToLower() };
            var civil = new ACADPageSetupOption_Civil3D();

            // newRevit replaces the existing Revit item and civil is added, so two items plus one
            // gives three; a null merge changes nothing.
            options.Merge(new PublishOptions { Items = new PublishOption[] { newRevit, civil } });
            options.Merge(null);

            Assert.Equal(3, options.Items.Length);
            Assert.Contains(inventor, options.Items);
            Assert.Contains(newRevit, options.Items);
            Assert.Contains(civil, options.Items);
        }

        // Unlike Merge, the lookup is case-sensitive.
        [Fact]
        public void ItemByID_FindsTheExactID()
        {
            var acad = new ACADCommonPublishOption();
            var options = new PublishOptions { Items = new PublishOption[] { new InvR2008Option_2D(), acad } };

            Assert.Same(acad, options.ItemByID(OptionCategoryID.DWF_OPTIONS_AUTOCAD_COMMON));
            // The upper-cased ID finds no item.
            Assert.Null(options.ItemByID(OptionCategoryID.DWF_OPTIONS_AUTOCAD_COMMON.ToUpper()));
        }

        // Each grid row names its text, type, value and the setter the grid calls.
        [Fact]
        public void OptionList_RowsSetTheirProperties()
        {
            var option = new InvR2014Option_3D { ScreenshotDPI = 300 };
            var rows = option.OptionList;

            Assert.Equal(23, rows.Count);
            Assert.Equal("publishOptionInvR2014_3D", option.ToString());
            // PropertyName holds the setter's method name, which C# forms as set_ plus the
            // property name.
            var mode = rows.Single(r => r.PropertyName == "set_PublishMode");
            Assert.Equal("publishOptionPublishMode", mode.Name);
            // NameToValueMap goes from the text key shown in the grid to the enum value.
            Assert.Equal(PublishModel.BasicDWFPublish, mode.NameToValueMap["publishOptionBasic"]);
            Assert.Equal(300, rows.Single(r => r.PropertyName == "set_ScreenshotDPI").Value);
            foreach (var row in rows)
            {
                // Finding the setter with the row's DataType fails unless that type matches the
                // property's; invoking it writes each row's value back.
                var setter = typeof(InvR2014Option_3D).GetMethod(row.PropertyName, new[] { row.DataType });
                Assert.NotNull(setter);
                setter.Invoke(option, new[] { row.Value });
            }
        }

        [Fact]
        public void PublishResult_ConvertsToAndFromLong()
        {
            PublishResult result = PublishResult.DWF_OPEN_DOCUMENT_FAILED;
            // PublishResult converts to long implicitly; the reverse cast below is explicit.
            long status = result;

            Assert.Equal(512, status);
            // The predefined value carries no name.
            Assert.Null(result.Name);
            // A new result with the same number equals the predefined value once both are compared
            // as longs.
            Assert.Equal(PublishResult.DWF_EXPORT_FAILED, (long)new PublishResult(1, "failed"));
        }
    }
}
