using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Rendazo.MeinGeld.Services.Configurations
{
    /// <summary>
    /// Einstellungen des Programms: Werte unter Abschnitt und Schlüssel, je Geltungsbereich in einer
    /// XML-Datei im Einstellungsordner gespeichert. Gelesen wird in der Reihenfolge Benutzer, lokal,
    /// Rechner, Organisation, Anwendung; der erste Bereich, der den Wert hat, gilt.
    /// </summary>
    public static partial class Config
    {
        #region Scope

        /// <summary>
        /// Geltungsbereich einer Einstellung.
        /// </summary>
        public enum Scope
        {
            /// <summary>Benutzer</summary>
            User,
            /// <summary>dieser Rechner, dieser Benutzer</summary>
            Local,
            /// <summary>dieser Rechner, alle Benutzer</summary>
            Machine,
            /// <summary>alle Benutzer der Datenbank</summary>
            Organization,
            /// <summary>Anwendung</summary>
            ApplicationSetting
        }

        #endregion

        #region Fields

        private static readonly object Lock = new object();
        private static readonly Dictionary<Scope, XDocument> Documents = new Dictionary<Scope, XDocument>();
        private static string _directory;

        #endregion

        #region Properties

        /// <summary>
        /// Ordner der Einstellungsdateien (Standard: "Rendazo\MeinGeld" unter den Anwendungsdaten des Benutzers).
        /// Ein neuer Ordner liest die Einstellungen neu.
        /// </summary>
        public static string Directory
        {
            get => _directory ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rendazo", "MeinGeld");
            set
            {
                lock (Lock)
                {
                    _directory = value;
                    Documents.Clear();
                }
            }
        }

        #endregion

        #region Get

        /// <summary>Liest einen Wahrheitswert; <paramref name="defaultValue"/>, wenn keiner gespeichert ist.</summary>
        public static bool GetBoolProperty(string section, string key, bool defaultValue)
        {
            return GetProperty(section, key, defaultValue);
        }

        /// <summary>Liest eine Zahl; <paramref name="defaultValue"/>, wenn keine gespeichert ist.</summary>
        public static int GetIntProperty(string section, string key, int defaultValue)
        {
            return GetProperty(section, key, defaultValue);
        }

        /// <summary>Liest eine Kommazahl; <paramref name="defaultValue"/>, wenn keine gespeichert ist.</summary>
        public static double GetDoubleProperty(string section, string key, double defaultValue)
        {
            return GetProperty(section, key, defaultValue);
        }

        /// <summary>Liest einen Text; <paramref name="defaultValue"/>, wenn keiner gespeichert ist.</summary>
        public static string GetStringProperty(string section, string key, string defaultValue)
        {
            return GetProperty(section, key, defaultValue);
        }

        /// <summary>
        /// Liest einen Wert; <paramref name="defaultValue"/>, wenn keiner gespeichert ist oder er sich nicht in
        /// <typeparamref name="T"/> wandeln lässt.
        /// </summary>
        public static T GetProperty<T>(string section, string key, T defaultValue = default(T))
        {
            string text = Read(section, key);
            if (text == null)
            {
                return defaultValue;
            }
            try
            {
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                {
                    return (T)Enum.Parse(type, text);
                }
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        #endregion

        #region Set

        /// <summary>
        /// Speichert einen Wert im Geltungsbereich; null entfernt ihn.
        /// </summary>
        public static void SetProperty(Scope scope, string section, string key, object value)
        {
            lock (Lock)
            {
                var document = Load(scope);
                var sectionElement = document.Root.Elements("Section").FirstOrDefault(e => (string)e.Attribute("Name") == section);
                if (sectionElement == null)
                {
                    sectionElement = new XElement("Section", new XAttribute("Name", section));
                    document.Root.Add(sectionElement);
                }
                var entry = sectionElement.Elements("Entry").FirstOrDefault(e => (string)e.Attribute("Key") == key);
                if (value == null)
                {
                    entry?.Remove();
                }
                else
                {
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    if (entry == null)
                    {
                        sectionElement.Add(new XElement("Entry", new XAttribute("Key", key), new XAttribute("Value", text)));
                    }
                    else
                    {
                        entry.SetAttributeValue("Value", text);
                    }
                }
                System.IO.Directory.CreateDirectory(Directory);
                document.Save(FileName(scope));
            }
        }

        #endregion

        #region Private Methoden

        private static string Read(string section, string key)
        {
            lock (Lock)
            {
                foreach (Scope scope in Enum.GetValues(typeof(Scope)))
                {
                    var value = Load(scope).Root.Elements("Section")
                        .Where(e => (string)e.Attribute("Name") == section)
                        .Elements("Entry")
                        .FirstOrDefault(e => (string)e.Attribute("Key") == key)?
                        .Attribute("Value")?.Value;
                    if (value != null)
                    {
                        return value;
                    }
                }
                return null;
            }
        }

        private static string FileName(Scope scope) => Path.Combine(Directory, scope + ".config.xml");

        private static XDocument Load(Scope scope)
        {
            if (!Documents.TryGetValue(scope, out var document))
            {
                string file = FileName(scope);
                try
                {
                    document = File.Exists(file) ? XDocument.Load(file) : null;
                }
                catch (Exception)
                {
                    document = null;
                }
                document ??= new XDocument(new XElement("Config"));
                Documents[scope] = document;
            }
            return document;
        }

        #endregion
    }
}
