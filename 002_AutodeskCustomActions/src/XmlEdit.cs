/*
 * Runs as an installer custom action that edits XML files in place. Install reads the XmlTarget
 * and XmlChanges parameters, escapes the change text, and deserializes it into an XmlChanges list.
 * It then calls ApplyChanges for each target, which loads the file, applies every change in order
 * and saves it back. Any failure is rethrown as an InstallException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using System.Configuration.Install;

using System.Xml.Serialization;

namespace Autodesk.CustomActions
{
    [System.ComponentModel.RunInstaller(true)]
    public class XmlEdit : Installer
    {
        private void ApplyChanges( string targetfile, XmlChange[] ChangeList )
        {
            XmlDocument targetdoc = new XmlDocument();
            // A null resolver keeps Load from fetching external DTDs or entities referenced by the
            // target file.
            targetdoc.XmlResolver = null;
            targetdoc.Load(targetfile);

            foreach (XmlChange change in ChangeList)
            {
                change.ApplyChange(targetdoc);
            }

            // The file is written only after every change succeeds, so an exception from any
            // change leaves that file on disk untouched.
            targetdoc.Save(targetfile);
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            try
            {
                if (!Context.Parameters.ContainsKey("XmlTarget"))
                {
                    throw new System.Exception(Resources.GetString("errorTargetEmpty"));
                }

                if (!Context.Parameters.ContainsKey("XmlChanges"))
                {
                    throw new System.Exception(Resources.GetString("errorChangesEmpty"));
                }

                string CustomActionsValue = Context.Parameters["XmlChanges"];
                string targetfiles = Context.Parameters["XmlTarget"];

                // Replace standard characters with XML equivalent
                string XmlString = CustomActionsValue.Replace("&", "&amp;");
                XmlString = XmlString.Replace("'", "&apos;");

                // Process the XML
                XmlSerializer serializer = new XmlSerializer(typeof(XmlChanges));
                System.IO.TextReader myReader = new System.IO.StringReader(XmlString);
                XmlChanges changes = serializer.Deserialize(myReader) as XmlChanges;

                if (changes.ChangeList == null)
                {
                    throw new System.Exception(Resources.GetString("errorChangesEmpty"));
                }

                // For example, "a.config;b.config" gives two targets, each loaded, changed and
                // saved on its own with the same change list.
                string[] targetname = targetfiles.Split(';');

                foreach (string targetfile in targetname)
                {
                    ApplyChanges(targetfile, changes.ChangeList);
                }
            }
            catch (System.Exception Ex)
            {
                throw new InstallException(Ex.Message, Ex);
            }

            // This is reached only when every target was updated, since each failure path throws
            // first.
            base.Install(stateSaver);
        }
   }
}
