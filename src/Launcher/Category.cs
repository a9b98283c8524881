/*
 * Holds one launcher category: a name, an ID, a category file path, a header image path, an icon
 * path and a running item count. Paths given to the constructors or setters go through
 * ReplaceSpecialDirectoryPaths, which swaps the lowercase tokens %programfiles%, %systemroot% and
 * %systemdrive% for real folder paths. CheckIfFileExists expands paths again before testing them,
 * so a path stored without expansion is still resolved. The validation methods differ in
 * strictness: IsValidDesignTime only needs the fields to be filled in, while IsValid,
 * IsValidRunTimeOther and IsValidRunTimePrimary need files to exist on disk.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace Launcher
{
    class Category //Class for containing categories, defined by category name or ID, category XML or text file, category header image, and category header icon
    {
        //Class variables
        private string categoryName;
        /// <summary>
        /// Holds the category file path with special-directory tokens already expanded, except when
        /// the parameterless constructor leaves it as "".
        /// </summary>
        private string categoryFile;
        private string categoryHeaderFile;
        private string categoryIconFile;
        private string categoryID;
        /// <summary>
        /// Starts at 0 in every constructor and only goes up, through AddToItemCount.
        /// </summary>
        private int itemCounter;

        //Class constructors
		public Category()
		{
		    categoryFile = "";
			categoryName = "";
            categoryHeaderFile = "";
            categoryIconFile = "";
            categoryID = "";
		    itemCounter = 0;
		}
		
		/// <summary>
		/// Passing a null catFile throws, because the expansion calls Contains on it; a null
		/// catName is stored as is, and GetCategoryName turns it into "".
		/// </summary>
		public Category( string catName,  string catFile)
		{
			categoryName = catName;
            categoryFile = ReplaceSpecialDirectoryPaths(catFile);
            categoryHeaderFile = "";
		    categoryID = "";
            categoryIconFile = "";
		    itemCounter = 0;
		}

        /// <summary>
        /// The header path is stored exactly as given, without token expansion. CheckIfFileExists
        /// still expands it when the file is checked.
        /// </summary>
        public Category(string catName, string catFile, string catHeader)
        {
			categoryName = catName;
            categoryFile = ReplaceSpecialDirectoryPaths(catFile);
            categoryHeaderFile = catHeader;
		    categoryIconFile = "";
		    categoryID = "";
		    itemCounter = 0;
        }
		
		/// <summary>
		/// All three paths are expanded here, so none of them may be null; the ID and name are
		/// stored unchanged.
		/// </summary>
		public Category(string catID, string catName, string catFile, string catHeader, string catIcon)
		{
			categoryName = catName;
            categoryFile = ReplaceSpecialDirectoryPaths(catFile);
            categoryHeaderFile = ReplaceSpecialDirectoryPaths(catHeader);
            categoryIconFile = ReplaceSpecialDirectoryPaths(catIcon);
            categoryID = catID;
		    itemCounter = 0;
        }

        //Class methods
		public void AddToItemCount()
		{
		    itemCounter++;
		}

        public int GetItemCount()
        {
            return itemCounter;
        }
		
		public string GetCategoryName()
		{
			// The constructors can store a null name, so this returns "" to spare callers a null
			// check.
			if(categoryName == null)
			    return "";
            return this.categoryName;
		}

        public string GetCategoryFile()
		{
			if(categoryFile == null)
			    return "";
            return this.categoryFile;
		}

        public string GetCategoryHeaderFile()
		{
			if(categoryHeaderFile == null)
			    return "";
            return this.categoryHeaderFile;
		}

        public string GetCategoryIconFile()
		{
			if(categoryIconFile == null)
			    return "";
            return this.categoryIconFile;
		}

        public string GetCategoryID()
		{
			if(categoryID == null)
			    return "";
            return this.categoryID;
		}
		
        public void SetCategoryFile(string catFile)
		{
			// Null is turned into "" before expansion, because ReplaceSpecialDirectoryPaths would
			// throw on a null path.
			if(catFile == null)
			    categoryFile = "";
			else
                categoryFile = ReplaceSpecialDirectoryPaths(catFile);
		}

        public void SetCategoryName(string catName)
		{
			if(catName == null)
			    categoryName = "";
			else
                categoryName = catName;
		}

        public void SetCategoryHeaderFile(string catHeader)
		{
			if(catHeader == null)
			    categoryHeaderFile = "";
			else
                categoryHeaderFile = ReplaceSpecialDirectoryPaths(catHeader);
		}

        public void SetCategoryIconFile(string catIcon)
		{
			if(catIcon == null)
			    categoryIconFile = "";
			else
                categoryIconFile = ReplaceSpecialDirectoryPaths(catIcon);
		}

        public void SetCategoryID(string catID)
		{
			if(catID == null)
			    categoryID = "";
			else
                categoryID = catID;
		}
		
		//Simple check to determine if the category file path is valid. Note: Category ID's are checked separately in the validation function, not here.
		public bool IsValid()
		{
		    bool returnValue = true;
		    // File.Exists returns false for "", so a category made with the parameterless
		    // constructor fails this check.
		    if (!CheckIfFileExists(categoryFile))
		        returnValue = false;
		    return returnValue;
		}

        //Special validation for the "add category" button. Doesn't require file paths to be valid, but rather requires them and the Category ID to be filled in.
        public bool IsValidDesignTime()
        {
            bool returnValue = true;
            // Only checks that the fields are non-empty; the files do not have to exist yet. The
            // name is not required.
            if (categoryFile == "" || categoryFile == null)
                returnValue = false;
            if (categoryID == "" || categoryID == null)
                returnValue = false;
            if (categoryHeaderFile == "" || categoryHeaderFile == null)
                returnValue = false;
            if (categoryIconFile == "" || categoryIconFile == null)
                returnValue = false;
            return returnValue;
        }

        //Special validation for items in primary window at runtime
        public bool IsValidRunTimePrimary()
        {
            bool returnValue = true;
            // Every check runs even after an earlier one fails; the result is false if any of the
            // three files is missing.
            if (!CheckIfFileExists(categoryFile))
                returnValue = false;
            if (!CheckIfFileExists(categoryHeaderFile))
                returnValue = false;
            if (!CheckIfFileExists(categoryIconFile))
                returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Same test as IsValid: only the category file has to exist, and the header and icon are
        /// ignored.
        /// </summary>
        public bool IsValidRunTimeOther()
        {
            bool returnValue = true;
            if (!CheckIfFileExists(categoryFile))
                returnValue = false;
            return returnValue;
        }

        //Function to check if the selected file exists
        public static bool CheckIfFileExists(string fileName)
        {
            // Expands again so that a path stored unexpanded, such as a header from the
            // three-argument constructor, still resolves.
            fileName = ReplaceSpecialDirectoryPaths(fileName);
            if (System.IO.File.Exists(fileName))
            {
                return true;
            }
            return false;
        }

        //Function that replaces all special directories in a given path with the full path names, should it be necessary
        public static string ReplaceSpecialDirectoryPaths(string path)
        {
            string tempString = path;
            // Tokens match case-sensitively, so only the lowercase forms are replaced and
            // "%ProgramFiles%" is left unchanged. Replace swaps every occurrence of a token.
            if (tempString.Contains("%programfiles%"))
            {
                tempString = tempString.Replace("%programfiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
            if (tempString.Contains("%systemroot%"))
            {
                tempString = tempString.Replace("%systemroot%", Environment.GetFolderPath(Environment.SpecialFolder.Windows));
            }
            if (tempString.Contains("%systemdrive%"))
            {
                // The drive is the first two characters of the System folder path. For example,
                // "C:\Windows\system32" gives "C:", which turns "%systemdrive%\Data" into
                // "C:\Data".
                tempString = tempString.Replace("%systemdrive%", Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 2));
            }
            return tempString;
        }
    }
}
