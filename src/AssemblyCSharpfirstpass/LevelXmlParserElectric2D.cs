/*
 * Turns each level element of the Levels text resource into a LevelXml, using LINQ to XML, and
 * keeps them in document order. Every call parses the file again, including calls through the
 * emotion filter, so each caller gets a new list it can sort or change. The comparer orders such a
 * list by idRelease.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Reads the levels list from Resources/Levels.xml, one level element per level.
    /// </summary>
    public static class LevelXmlParserElectric2D
    {
        public static List<LevelXml> GetAllLevelsProperties()
        {
            TextAsset levelsXml = Resources.Load("Levels") as TextAsset;
            List<LevelXml> levels = new List<LevelXml>();
            foreach (XElement level in XDocument.Parse(levelsXml.text).Root.Elements("level"))
            {
                // The explicit casts to int and bool throw when an attribute is missing, while the
                // string casts give null; isPaidOnly takes true, false, 1 or 0.
                levels.Add(new LevelXml
                {
                    id = (int)level.Attribute("id"),
                    idRelease = (int)level.Attribute("idRelease"),
                    emotion = EmotionTypeConverter.ConvertToEmotionType((string)level.Attribute("emotion")),
                    songNameUI = (string)level.Attribute("songNameUI"),
                    artist = (string)level.Attribute("artist"),
                    songNameSC = (string)level.Attribute("songNameSC"),
                    linkSC = (string)level.Attribute("linkSC"),
                    endOfLevelMsg = (string)level.Attribute("endOfLevelMsg"),
                    isPaidOnly = (bool)level.Attribute("isPaidOnly"),
                    songResource = (string)level.Attribute("songResource")
                });
            }
            return levels;
        }

        public static List<LevelXml> GetLevelsProperties(EmotionType emotion)
        {
            return GetAllLevelsProperties().FindAll(level => level.emotion == emotion);
        }

        /// <summary>
        /// Ascending by idRelease, for List.Sort.
        /// </summary>
        public static int LevelXmlIdReleaseComparer(LevelXml x1, LevelXml x2)
        {
            // For example, idRelease 3 against 7 gives a negative value, so 3 sorts first; equal
            // ranks give zero.
            return x1.idRelease.CompareTo(x2.idRelease);
        }
    }
}
