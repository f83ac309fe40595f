using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using WelroNo.Utils;

namespace WelroNo.UI.Model
{
    /// <summary>
    /// One block library folder. Implements IDataErrorInfo so bound fields show the messages from
    /// GetValidationError.
    /// </summary>
    public class Library : IDataErrorInfo
    {
        private string _name;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of name.
        /// </summary>
        public String Name { get => _name; set => _name = value; }

        private String _appName;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of app name.
        /// </summary>
        public String AppName { get => _appName; set => _appName = value; }

        private String _path;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of path.
        /// </summary>
        public String Path { get => _path; set => _path = value; }

        /// <summary>
        /// Path under the name the palette uses.
        /// </summary>
        public String DirPath { get => Path; set => Path = value; }

        private String _extension;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of extension.
        /// </summary>
        public String Extension { get => _extension; set => _extension = value; }

        private String _status;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of status.
        /// </summary>
        public String Status { get => _status; set => _status = value; }

        private String _layer;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of layer.
        /// </summary>
        public String Layer { get => _layer; set => _layer = value; }

        /// <summary>
        /// Layer under the name the palette uses.
        /// </summary>
        public String LayerName { get => Layer; set => Layer = value; }

        private String _colour;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of colour.
        /// </summary>
        public String Colour { get => _colour; set => _colour = value; }

        /// <summary>
        /// 0 a root library, 1 a sub-library, 2 a folder set.
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// Whether the library's files are listed sorted by their extension.
        /// </summary>
        public bool SortByTypeIsActive { get; set; }

        /// <summary>
        /// The INI file this library is read from and saved to; null for a plain folder.
        /// </summary>
        public String IniPath { get; set; }

        /// <summary>
        /// The root list beside the add-in's assembly.
        /// </summary>
        static string RootListPath => System.IO.Path.Combine(Helper.GetAssemblyLocation(), "ElritiaLibList.ini");

        /// <summary>
        /// Only these four names are checked by Error and IsValid; a field left out here is never
        /// validated.
        /// </summary>
        static readonly string[] ValidatedProperties =
        {
            "Path",
            "Name",
            "Layer",
            "Colour"
        };

        /// <summary>
        /// Initialize an object of the library class.
        /// </summary>
        public Library()
        {
            // Empty strings rather than null, so a new library fails the Path and Name checks with
            // messages instead of null handling.
            this.Name = "";
            this.AppName = "";
            this.Path = "";
            this.Extension = "";
            this.Status = "";
            this.Layer = "";
            this.Colour = "";
        }

        /// <summary>
        /// Initialize an object of the library class.
        /// </summary>
        /// <param name="name"> A string name as a parameter's name. </param>
        /// <param name="appName"> A string value of app name. </param>
        /// <param name="path"> A string name as a parameter's path. </param>
        /// <param name="extension"> A string name as a parameter's extension. </param>
        /// <param name="status"> A string name as a parameter's status. </param>
        /// <param name="layer"> A string name as a parameter's layer. </param>
        /// <param name="colour"> A string name as a parameter's colour. </param>
        public Library(string name, string appName, string path, string extension, string status, string layer, string colour)
        {
            this.Name = name;
            this.AppName = appName;
            this.Path = path;
            this.Extension = extension;
            this.Status = status;
            this.Layer = layer;
            this.Colour = colour;
        }

        /// <summary>
        /// The library that the INI file at path describes, or, given a folder, that folder as a
        /// library. Throws when the file is missing or describes none.
        /// </summary>
        /// <param name="path"> An INI file or a folder. </param>
        /// <param name="type"> 0 root, 1 sub-library, 2 folder set. </param>
        public Library(string path, int type) : this()
        {
            this.type = type;
            if (Directory.Exists(path))
            {
                this.Path = path;
                this.Name = new DirectoryInfo(path).Name;
                return;
            }
            if (!File.Exists(path))
                throw new FileNotFoundException("No library file", path);
            List<Library> libs = Helper.ReadINI(path, type);
            if (libs.Count == 0)
                throw new InvalidDataException("No library in " + path);
            CopyFrom(libs[0]);
        }

        /// <summary>
        /// A new root library at the given folder.
        /// </summary>
        public Library(string path) : this()
        {
            this.Path = path;
            this.type = 0;
            this.IniPath = RootListPath;
        }

        /// <summary>
        /// Re-reads the library from its INI file, where it has one.
        /// </summary>
        public void LoadIni()
        {
            if (IniPath == null)
                return;
            Library saved = Helper.ReadINI(IniPath, type).Find(l => type != 0 || l.Path == Path);
            if (saved != null)
                CopyFrom(saved);
        }

        /// <summary>
        /// Saves a root library's entry in the root list, or a sub-library's own INI file.
        /// </summary>
        public void SaveIni()
        {
            if (type == 0)
            {
                IniPath = RootListPath;
                Helper.RemoveLibraryFromINI(this, IniPath);
                Helper.AppendLibraryToINI(this, IniPath);
            }
            else
            {
                IniPath = IniPath ?? System.IO.Path.Combine(Path, "ElritiaSubLib.ini");
                Helper.ReWriteINI(IniPath, Helper.ToINISection(this));
            }
        }

        void CopyFrom(Library lib)
        {
            this.Name = lib.Name;
            this.AppName = lib.AppName;
            this.Path = lib.Path;
            this.Extension = lib.Extension;
            this.Status = lib.Status;
            this.Layer = lib.Layer;
            this.Colour = lib.Colour;
            this.type = lib.type;
            this.IniPath = lib.IniPath;
        }

        /// <summary>
        /// Initialize an object of the library class using another object.
        /// </summary>
        /// <param name="lib"> An object of the library class. </param>
        public Library(Library lib)
        {
            // Strings are immutable, so this copy shares no changeable state with lib.
            CopyFrom(lib);
        }

        /// <summary>
        /// Check the objects "Name" and "Path" fields equality and return it.
        /// </summary>
        /// <param name="obj"> An object passed as a parameter. </param>
        public override bool Equals(Object obj)
        {
            Library other = obj as Library;
            if (other == null)
                return false;
            // Identity is Path plus Name only; two libraries differing in layer, colour or status
            // still compare equal.
            return (this.Path == other.Path && this.Name == other.Name);
        }

        /// <summary>
        /// Get combined hash code of "Name" and "Path" fields of the current object and return it.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal objects hash alike. A null Path gives 0
            // whatever the Name.
            int hashCode = 0;
            if (this.Path != null)
            {
                hashCode = EqualityComparer<String>.Default.GetHashCode(this.Path);
                if (this.Name != null)
                    hashCode = (hashCode * -1521134295) + EqualityComparer<String>.Default.GetHashCode(this.Name);
            }

            return hashCode;
        }

        /// <summary>
        /// Get the current object's path as a directory info object.
        /// </summary>
        public DirectoryInfo GetPathAsDirInfo()
        {
            // Throws if Path is null or empty, so call only after Path is validated.
            return new DirectoryInfo(this.Path);
        }

        /// <summary>
        /// Checks the library object's path is available in system.
        /// </summary>
        public bool IsDirectoryExist()
        {
            return Directory.Exists(this.Path);
        }

        /// <summary>
        /// Checks the library object's needed fields satisfy standards.
        /// </summary>
        public bool CheckFields()
        {
            // Stricter than IsValid: the folder must really exist on disk, which the validation
            // rules never check.
            return (!string.IsNullOrEmpty(this.Name) && !string.IsNullOrEmpty(this.Path) && this.IsDirectoryExist());
        }

        /// <summary>
        /// Get the current object's important fields in a string.
        /// </summary>
        public override String ToString()
        {
            return "Path: " + this.Path + ", Name: " + this.Name;
        }

        #region Validation
        /// <summary>
        /// Checks the errors in all fields.
        /// </summary>
        public string Error
        {
            get
            {
                // Returns a fixed text, not the first field's message; use the indexer for
                // details.
                foreach (string propertyName in ValidatedProperties)
                    if (GetValidationError(propertyName) != null)
                        return "Error";
                return null;
            }
        }

        /// <summary>
        /// Checks the errors in specific field.
        /// </summary>
        /// <param name="propertyName"> A string value of the field. </param>
        public string this[string propertyName]
        {
            get
            {
                return GetValidationError(propertyName);
            }
        }

        /// <summary>
        /// Checks the errors in the current object and return a bool answer.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                    if (GetValidationError(property) != null)
                        return false;
                return true;
            }
        }

        /// <summary>
        /// Checks the errors in the specific field and return it.
        /// </summary>
        /// <param name="propertyName"> A string value of the field. </param>
        string GetValidationError(string propertyName)
        {
            string error = null;

            // Unknown property names fall through and count as no error.
            switch (propertyName)
            {
                case "Path":
                    error = this.ValidatePath();
                    break;
                case "Name":
                    error = this.ValidateName();
                    break;
                case "Layer":
                    error = this.ValidateLayer();
                    break;
                case "Colour":
                    error = this.ValidateColour();
                    break;
            }
            return error;
        }

        /// <summary>
        /// Checks the path and return an error if it's empty or invalid.
        /// </summary>
        string ValidatePath()
        {
            // Whitespace-only paths count as empty.
            if (IsStringMissing(this.Path))
                return "Path cannot be empty";

            // Backslash and slash are allowed; a colon only after a drive letter, as in "C:\\x".
            if (!IsValidPathAddress(this.Path))
                return "Invalid character(s) found path address";

            return null;
        }

        /// <summary>
        /// Checks the name and return an error if it's empty or invalid.
        /// </summary>
        string ValidateName()
        {
            if (IsStringMissing(this.Name))
                return "Name cannot be empty";

            return null;
        }

        /// <summary>
        /// Checks the layer and return an error if it's invalid.
        /// </summary>
        string ValidateLayer()
        {
            // Unlike Path and Name, a blank layer is reported as an invalid character, not as
            // empty.
            if (!IsValidLayerName(this.Layer))
                return "Invalid character in Layer";

            return null;
        }

        /// <summary>
        /// Checks the colour and return an error if it's invalid.
        /// </summary>
        string ValidateColour()
        {
            try
            {
                // Only the parse matters; the colour value is dropped. The parser's own exception
                // text becomes the shown error.
                ColorTranslator.FromHtml(this.Colour);
            }
            catch(Exception e)
            {
                return e.Message;
            }


            return null;
        }

        /// <summary>
        /// Checks the value is empty or empty space and return a bool answer.
        /// </summary>
        /// <param name="value"> A string value to check. </param>
        static bool IsStringMissing(string value)
        {
            return value == null || value.Trim() == string.Empty;
        }

        /// <summary>
        /// Checks the characters of the string and return a bool value if they are valid OR not.
        /// </summary>
        /// <param name="value"> A string value to check. </param>
        static bool IsValidPathAddress(string value)
        {
            char[] arr = new char[] { '<', '>', '|', '?', '*', ':', '&', '=', ';' };
            return !IsStringContainsCharArr(value.Length > 1 && char.IsLetter(value[0]) && value[1] == ':' ? value.Substring(2) : value, arr);
        }

        /// <summary>
        /// Checks the characters of the string and return a bool value if they are valid OR not.
        /// </summary>
        /// <param name="value"> A string value to check. </param>
        static bool IsValidLayerName(string value)
        {
            char[] arr = new char[] { '<', '>', '|', '?', '*', ':', '&', '=', ';' };
            // Same forbidden set as for paths, but blank also counts as invalid here.
            return !IsStringMissing(value) && !IsStringContainsCharArr(value, arr);
        }

        /// <summary>
        /// Checks if a string contain characters are in the given char array.
        /// </summary>
        static bool IsStringContainsCharArr(string str, char[] arr)
        {
            // Null is reported as containing a forbidden character so callers treat it as invalid.
            if (str == null)
            {
                return true;
            }

            foreach (char charact in str)
            {
                foreach (char invalidChar in arr)
                {
                    if (charact == invalidChar)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
