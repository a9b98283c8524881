/*
 * Item holds the strings for one launcher entry and answers questions about them: whether its
 * files exist, how its target splits into a program and its arguments, and whether a desktop icon
 * can be offered. Both filled constructors turn null attributes into empty strings, so getters and
 * the string checks work on missing XML attributes. Form1 builds items with the eight-argument
 * constructor, draws buttons only for items that pass IsValidItem, and launches them through
 * HasTargetParameters, GetTargetFileName and GetTargetParameter.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Launcher
{
	class Item
	{
		private String name;
		private String dtIconPath;
		private String image;
		private String hoverImage;
		private String target;
		private String description;
		private String descriptionImage;
		private String icon;
		private String cleanOnly;
		private String createOnly;
		private String category;
		private bool flag;


        /// <summary>
        /// Leaves every string field null and flag false, unlike the other constructors, so
        /// IsCleanOnly or GetIconFileName on such an instance would throw a NullReferenceException.
        /// </summary>
        public Item()
        {
 
        }
        /// <summary>
        /// Every argument that is null becomes "", and flag starts true.
        /// </summary>
        public Item(string xmlname, string xmldtIconPath, string xmlcategory, string xmlimage, string xmlhoverImage, string xmltarget, string xmldescription, string xmldescriptionImage, string xmlicon, string xmlcleanOnly , string xmlcreateOnly)
        {
            if (xmlname == null) { this.name = ""; }
            else { this.name = xmlname; }
            if (xmldtIconPath == null) { this.dtIconPath = ""; }
            else { this.dtIconPath = xmldtIconPath; }
            if (xmlcategory == null) { this.category = ""; }
            else { this.category = xmlcategory; }
            if (xmlimage == null) { this.image = ""; }
            else { this.image = xmlimage; }
            if (xmlhoverImage == null) { this.hoverImage = ""; }
            else { this.hoverImage = xmlhoverImage; }
            if (xmltarget == null) { this.target = ""; }
            else { this.target = xmltarget; }
            if (xmldescription == null) { this.description = ""; }
            else { this.description = xmldescription; }
            if (xmldescriptionImage == null) { this.descriptionImage = ""; }
            else { this.descriptionImage = xmldescriptionImage; }
            if (xmlicon == null) { this.icon = ""; }
            else { this.icon = xmlicon; }
            if (xmlcleanOnly == null) { this.cleanOnly = ""; }
            else { this.cleanOnly = xmlcleanOnly; }
            if (xmlcreateOnly == null) { this.createOnly = ""; }
            else { this.createOnly = xmlcreateOnly; }

            this.flag = true;
        }

        /// <summary>
        /// Form1 passes the item's "path" attribute as xmldtIconPath. cleanOnly, createOnly and
        /// category are fixed to "", so IsCleanOnly and IsCreateOnly return false and GetCategory
        /// returns "".
        /// </summary>
        public Item(string xmlname, string xmldtIconPath, string xmlimage, string xmlhoverImage, string xmltarget, string xmldescription, string xmldescriptionImage, string xmlicon)
        {

            if (xmlname == null) { this.name = ""; } 
            else { this.name = xmlname; }
            if (xmldtIconPath == null) { this.dtIconPath = ""; }
            else { this.dtIconPath = xmldtIconPath; }
            if (xmlimage == null) { this.image = ""; }
            else { this.image = xmlimage; }
            if (xmlhoverImage == null) { this.hoverImage = ""; }
            else { this.hoverImage = xmlhoverImage; }
            if (xmltarget == null) { this.target = ""; }
            else { this.target = xmltarget; }
            if (xmldescription == null) { this.description = ""; }
            else { this.description = xmldescription; }
            if (xmldescriptionImage == null) { this.descriptionImage = ""; }
            else { this.descriptionImage = xmldescriptionImage; }
            if (xmlicon == null) { this.icon = ""; }
            else { this.icon = xmlicon; }
            this.cleanOnly = "";
            this.createOnly = "";
            this.category = "";
            this.flag = true;
        }
        /// <summary>
        /// All four checks run, and any single missing file makes the item invalid. An empty path
        /// fails File.Exists, so an item without an image attribute is never valid. Relative paths
        /// resolve against the process's current directory.
        /// </summary>
        public Boolean IsValidItem()
        {
            Boolean valid = true;
            if (!TargetFileExists())
            {
                valid = false; //one will do
            }
            if (!ImageFileExists())
            {
                valid = false;
            }
            if (!HoverImageFileExists())
            {
                valid = false;
            }
            if (!DescriptionImageFileExists())
            {
                valid = false;
            }
            return valid;
        }
		
		public String GetImage()
		{
			return image;
		}
		
		public String GetIconPath()
		{
			return dtIconPath;
		}
		
		public String GetHoverImage()
		{
			return hoverImage;
		}
		
		public String GetDescriptionImage()
		{
			return descriptionImage;
		}
		
		public String GetDescription()
		{
			return description;
		} 
		
		public String GetName()
		{
			return name;
		}
		
		public String GetCategory()
		{
			return category;
		}
		
		public String GetTarget()
		{
			return target;
		}
		/// <summary>
		/// The check ignores case and surrounding spaces, so " Yes " gives true and "y" gives
		/// false.
		/// </summary>
		public Boolean IsCleanOnly()
		{
			if (cleanOnly.ToLower().Trim() == "yes")
			{
				return true;
			}
			return false;
		}
		
		public Boolean IsCreateOnly()
		{
			if (createOnly.ToLower().Trim() == "yes")
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// For a target such as "C:\a b\x.exe" /s (with the path in quotes), from is 1 and end is
		/// one past the closing quote, so the text between the quotes is returned. A target with no
		/// quote is returned trimmed.
		/// </summary>
		public String GetTargetFileName()
		{
			if (target.IndexOf("\"") != -1)
			{
				int from = target.IndexOf("\"") + 1;
				int end = target.IndexOf("\"", from) + 1;
				return target.Substring(from,end-from - 1).Trim();
			}
			else
			{
				return target.Trim();
			}
		}
		
		/// <summary>
		/// For the same example this returns "/s", the trimmed text after the closing quote. With
		/// no quote the whole untrimmed target comes back, but Form1 only calls this when
		/// HasTargetParameters is true.
		/// </summary>
		public String GetTargetParameter()
		{
			if (target.IndexOf("\"") != -1)
			{
				int from = target.IndexOf("\"") + 1;
				int end = target.IndexOf("\"", from) + 1;
				return target.Substring(end).Trim();
			}
			else
			{
				return target;
			}
		}

		/// <summary>
		/// Any quote counts, even when nothing follows the closing quote; the arguments are then
		/// empty.
		/// </summary>
		public Boolean HasTargetParameters()
		{
			if (target.IndexOf("\"") != -1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks the parsed program path rather than the raw target, so arguments after the quotes
		/// do not affect the result.
		/// </summary>
		public Boolean TargetFileExists()
		{
			if (File.Exists(GetTargetFileName()))
			{
				return true;
			}
			return false;
		}
		
		public Boolean ImageFileExists()
		{
			if (File.Exists(GetImage()))
			{
				return true;
			}
			return false;
		}
		
		
		public Boolean HoverImageFileExists()
		{
			if (File.Exists(GetHoverImage()))
			{
				return true;
			}
			return false;
		}
		
		public Boolean DescriptionImageFileExists()
		{
			if (File.Exists(GetDescriptionImage()))
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// The icon attribute must be exactly "yes" (case-sensitive, unlike IsCleanOnly), the
        /// source file must be in the files subfolder, and the destination must not exist yet.
        /// </summary>
        public Boolean ShowAddDTIconOption()
        {
            Boolean show = false;

            if (icon == "yes")
            {
                if (IconFileInSubfolder())
                {
                    if (!IconFileAlreadyOnDesktop())
                    {
                        show = true;
                    }
                }
            }
            return show;
        }

        public Boolean IconFileInSubfolder()
        {
            Boolean iconFileInSubfolder = false;
            String srcFileName = GetIconFileName();
            // Only the bare file name from dtIconPath is looked for, inside a fixed install files
            // folder.
            String iconInFilesSubfolder = @"C:\Program Files\Torritix\Launcher\files" + "\\" + srcFileName;
            if (File.Exists(iconInFilesSubfolder))
            {
                iconFileInSubfolder = true;
            }
            return iconFileInSubfolder;
        }

        public Boolean IconFileAlreadyOnDesktop()
        {
            Boolean iconAlreadyOnDesktop = false;
            String destFilename = GetIconFileDestination();
            if (File.Exists(destFilename))
            {
                iconAlreadyOnDesktop = true;
            }
            return iconAlreadyOnDesktop;
        }

        /// <summary>
        /// Returns the text after the last backslash, so "D:\x\y.ico" gives "y.ico"; a path with no
        /// backslash, or "", is returned unchanged.
        /// </summary>
        public String GetIconFileName()
        {
            String srcFileName = dtIconPath;
            if (srcFileName != "")
            {
                int slashIndex = srcFileName.LastIndexOf("\\");
                if (slashIndex != -1)
                {
                     srcFileName = srcFileName.Substring(slashIndex + 1);
                }
            }
            return srcFileName;
        }

        /// <summary>
        /// The destination is dtIconPath itself, so IconFileAlreadyOnDesktop checks the full stored
        /// path.
        /// </summary>
        public String GetIconFileDestination()
        {
            return dtIconPath;
        }

        /// <summary>
        /// Both filled constructors set flag to true.
        /// </summary>
        public void SetFlag(Boolean input)
        {
            flag = input;
        }


        public Boolean GetFlag()
        {
            return flag;
        }
	}
}
