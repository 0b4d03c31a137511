// 005's user preference file (Util/UserPreferenceInfo): the mapping and mail addresses the wizards keep.
using System.IO;
using System.Linq;
using Connectivity.Explorer.Package.ImportExport.Util;
using Xunit;

namespace Client.Tests.Erp
{
    /// <summary>
    /// Saves a preference file and reads it into a new object, checking that mappings and addresses
    /// come back the same and that a file in the older format is refused.
    /// </summary>
    public class UserPreferenceTests
    {
        [Fact]
        public void PreferenceFileKeepsTheMappingAndAddressesAndRefusesTheOldFormat()
        {
            // A fresh folder is used on each run, so no file from an earlier run is read.
            string folder = Path.Combine(Path.GetTempPath(), "ErpPreferenceTests");
            string path = Path.Combine(folder, "import.xml");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);

            UserPreInfo mapping = new UserPreInfo();
            // Each entry stores both sides of a mapping: a file column's name and index, and a
            // property's name and id.
            mapping.Locations.Add(new UserPreMapping { From = "Part No", FromID = "1", To = "Number", ToID = "Number" });
            mapping.Locations.Add(new UserPreMapping { From = "Name", FromID = "2", To = "Title(Item,CO)", ToID = "Title(Item,CO)" });
            UserPreInfo mail = new UserPreInfo();
            mail.Locations.Add(new UserPreEmail { Email = "buyer@example.com" });
            // The file type is saved with the entries and must come back after loading.
            UserPreferenceInfo saved = new UserPreferenceInfo { PropertyMappingFileType = "importMap" };
            saved.Set("Mapping", mapping);
            saved.Set("Email", mail);
            saved.Save(path);

            UserPreferenceInfo loaded = new UserPreferenceInfo();
            loaded.Load(path);
            Assert.Equal("importMap", loaded.PropertyMappingFileType);
            // Joining the four fields with bars checks both the entries' values and their order.
            Assert.Equal(new[] { "Part No|1|Number|Number", "Name|2|Title(Item,CO)|Title(Item,CO)" },
                ((UserPreInfo)loaded.UserPreference["Mapping"]).Locations.Cast<UserPreMapping>().Select(m => m.From + "|" + m.FromID + "|" + m.To + "|" + m.ToID).ToArray());
            Assert.Equal("buyer@example.com", ((UserPreInfo)loaded.UserPreference["Email"]).Locations.Cast<UserPreEmail>().Single().Email);

            // Addresses without any mapping are read all the same; no mapping entry is made up.
            UserPreferenceInfo mailOnly = new UserPreferenceInfo { PropertyMappingFileType = "importMap" };
            mailOnly.Set("Email", mail);
            // Saving again to the same path replaces the earlier file with one that has only
            // addresses.
            mailOnly.Save(path);
            loaded = new UserPreferenceInfo();
            loaded.Load(path);
            Assert.Equal("buyer@example.com", ((UserPreInfo)loaded.UserPreference["Email"]).Locations.Cast<UserPreEmail>().Single().Email);
            // No Mapping key is added when the file has no mapping.
            Assert.False(loaded.UserPreference.ContainsKey("Mapping"));

            string old = Path.Combine(folder, "old.xml");
            // A file with only the older namespace and a propertyFileType element; loading it must
            // throw GenericERPException.
            File.WriteAllText(old, "<UserPreference xmlns=\"http://schemas.autodesk.com/msd/plm/Preferences/2004-08-15\"><propertyFileType fileType=\"importMap\"/></UserPreference>");
            Assert.Throws<GenericERPException>(() => new UserPreferenceInfo().Load(old));
        }
    }
}
