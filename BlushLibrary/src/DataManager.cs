/*
 * Writes game data to XML files with XmlSerializer, and returns false instead of throwing when
 * serializing or writing fails. Saving a level goes through an intermediate temp.xml in the
 * working directory. Its text is then rewritten, by plain string replacement, into the XnaContent
 * asset layout and written to the custom level folder under a numbered name. The whole-game save
 * serializes straight to saveState.xml.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace BlushLibrary
{
    public static class DataManager
    {
        /// <summary>
        /// Returns true only if both the temp serialization and the final write succeed, and the
        /// file is named from nextLevelId, e.g. 3 gives userLevel3.xml.
        /// </summary>
        public static bool saveLevel(Level level, int nextLevelId)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Indenting puts each element on its own line, so after the X and Y tags are stripped,
            // their values are left as whitespace-separated text inside the parent element.
            settings.Indent = true;
            // Create a new XmlWriter that will write to the file temp.xml
            try
            {
                using XmlWriter xmlWriter = XmlWriter.Create("temp.xml", settings);
                // Serializing with the runtime type of level means any extra fields of a derived
                // class are written too.
                XmlSerializer xmlSerializer = new XmlSerializer(level.GetType());
                xmlSerializer.Serialize(xmlWriter, level);
                xmlWriter.Close();
            }
            catch (Exception)
            {
                return false;
            }
            // The rewrite works on raw text, so it only matches these exact tag strings; tags that
            // carry attributes are left unchanged.
            string text = File.ReadAllText("temp.xml");
            text = text.Replace("<X>", "");
            text = text.Replace("</X>", "");
            text = text.Replace("<Y>", "");
            text = text.Replace("</Y>", "");
            // Each object type's element becomes a generic Item, so every list entry is written
            // under the same element name.
            text = text.Replace("<Platform>", "<Item>");
            text = text.Replace("</Platform>", "</Item>");
            text = text.Replace("<Bucket>", "<Item>");
            text = text.Replace("</Bucket>", "</Item>");
            text = text.Replace("<Minion>", "<Item>");
            text = text.Replace("</Minion>", "</Item>");
            text = text.Replace("<Token>", "<Item>");
            text = text.Replace("</Token>", "</Item>");
            text = text.Replace("<Sign>", "<Item>");
            text = text.Replace("</Sign>", "</Item>");

            // This only inserts a space before the closing "?>" of the declaration that the
            // serializer emits.
            text = text.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            // The serializer's root element, including its two namespace declarations, is swapped
            // for the XnaContent and Asset wrapper naming BlushLibrary.Level as the asset type.
            text = text.Replace("<Level xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", 
                "<XnaContent><Asset Type=\"BlushLibrary.Level\">");
            text = text.Replace("</Level>", "</Asset></XnaContent>");

            // write to new file
            StreamWriter writer;
            try
            {
                // The path is relative to the working directory, so it resolves to a different
                // folder if the program is started from somewhere else.
                writer = new StreamWriter("../../../../BlushContent/customL/userLevel" + nextLevelId + ".xml");
                writer.Write(text);
                writer.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool saveEntireGame(SaveState saveState)
        {
            try
            {
                using XmlWriter xmlWriter = XmlWriter.Create("saveState.xml");
                // Unlike saveLevel, this writes without indentation and without any
                // post-processing.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SaveState));
                xmlSerializer.Serialize(xmlWriter, saveState);
                xmlWriter.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
