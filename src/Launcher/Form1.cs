using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

namespace Launcher {
  public partial class Form1 : System.Windows.Forms.Form {
    /// <summary>
    /// Items are keyed by a 1-based int in file order; the drawing code and button handlers look
    /// them up by that number.
    /// </summary>
    private Hashtable itemList;
    private Hashtable categoryList;
    private int counterMax;
    private int categoryMax;
    private string header;
    private string name;
    private string icon;
    private string[] commandArgs;
    /// <summary>
    /// Message texts come from the settings element, so any error before one is read shows this
    /// initial value.
    /// </summary>
    private string standardErrorString = "";
    private string launchErrorString = "";
    private string headerInstructionText = "";
    private string removeProgramText = "";
    private string appPath = "";
    private Settings settings;

    public Form1() {
      InitializeComponent();
      itemList = new Hashtable();
      categoryList = new Hashtable();
      settings = new Settings();
      counterMax = 0;
      header = "";
      name = "";
    }

    /// <summary>
    ///  This method reads the launcher.xml file in the Application executable folder and store the
    ///  information read in hashtables.
    /// </summary>
    ///
    ///
    private void Form1_Load(object sender, EventArgs e) {
      // Any exception while loading or drawing shows the message and closes the form.
      try {
        // The startup folder rather than the current directory is used, so launcher.xml is found
        // wherever the program is started from.
        appPath = Application.StartupPath;
        string filePath;
        filePath = Path.Combine(appPath, "launcher.xml");
        if (File.Exists(filePath)) {
          ReadXMLFile(filePath);
          DrawInterface();
          AddDealsButton();
        } else {
          MessageBox.Show(standardErrorString);
          Close();
        }
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /// <summary>
    /// The counters reset together with the tables, so keys from a newly read file start again at 1
    /// and Hashtable.Add never meets a leftover key.
    /// </summary>
    private void ClearData() {
      try {
        itemList.Clear();
        categoryList.Clear();
        settings.Clear();
        counterMax = 0;
        categoryMax = 0;
        header = "";
        name = "";
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /**
     * This method should read the file that is passed as a parameter and extract the
     * information from the file in a Hashtables.
     */

    private void ReadXMLFile(string file) {
      try {
        // Each read replaces everything rather than merging, so a category file supplies the whole
        // new set of items, categories, header and texts.
        ClearData();
        int itemCount = 0;
        int categoryCount = 0;
        XmlTextReader xmlReader = new XmlTextReader(file);
        // With no resolver, external DTDs and entities referenced by the file are not fetched.
        xmlReader.XmlResolver = null;
        xmlReader.WhitespaceHandling = WhitespaceHandling.None;

        string attributeName = "";
        string attributeImage = "";
        string attributeHoverImage = "";
        string attributeTarget = "";
        string attributeDescription = "";
        string attributeDescriptionImage = "";
        string attributeIcon = "";
        string attributePath = "";
        string nodeHeader = "";
        string nodeIcon = "";
        string nodeValue = "";
        Item item = null;
        string headerInstructionTextTemporary = "";
        string removeProgramTextTemporary = "";
        string standardErrorStringTemporary = "";
        string launchErrorStringTemporary = "";
        string fileAttribute = "";
        Category category = null;
        while (xmlReader.Read()) {
          if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "item") {
            attributeName = xmlReader.GetAttribute("name");
            attributeImage = xmlReader.GetAttribute("image");
            attributeHoverImage = xmlReader.GetAttribute("hoverImage");
            attributeTarget = xmlReader.GetAttribute("target");
            attributeDescriptionImage = xmlReader.GetAttribute("descriptionImage");
            attributeIcon = xmlReader.GetAttribute("icon");
            attributePath = xmlReader.GetAttribute("path");
            // ReadString moves the reader past the element's text, so the description is the
            // item's inner text.
            attributeDescription = xmlReader.ReadString();
            // The path attribute fills the desktop icon path slot, and this constructor leaves
            // category, cleanOnly and createOnly empty.
            item = new Item(attributeName, attributePath, attributeImage, attributeHoverImage, attributeTarget, attributeDescription, attributeDescriptionImage, attributeIcon);
            itemCount = itemCount + 1;
            counterMax = itemCount;
            // Items are stored even if their files are missing; validity is only checked when
            // drawing.
            itemList.Add(itemCount, item);
          } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "categoryOther") {
            fileAttribute = xmlReader.GetAttribute("file");
            nodeValue = xmlReader.ReadString();
            category = new Category(nodeValue, fileAttribute);
            // An invalid category takes no key, so the stored keys stay consecutive from 1.
            if (category.IsValid()) {
              categoryCount = categoryCount + 1;
              categoryMax = categoryCount;
              categoryList.Add(categoryCount, category);
            }
          } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "categoryMain") {
            nodeHeader = xmlReader.GetAttribute("header");
            nodeIcon = xmlReader.GetAttribute("icon");
            nodeValue = xmlReader.ReadString();
            if (nodeHeader == null) {
              nodeHeader = "";
            }
            header = nodeHeader;
            if (nodeIcon == null) {
              nodeIcon = "";
            }
            icon = nodeIcon;
            if (nodeValue == null) {
              nodeValue = "";
            }
            name = nodeValue;
          } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "settings") {
            // This reads children until the closing settings tag or the end of the file, skipping
            // any other child elements.
            while (xmlReader.Read() && (xmlReader.NodeType != XmlNodeType.EndElement || xmlReader.Name != "settings")) {
              if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "headerInstructionText") {
                headerInstructionTextTemporary = xmlReader.ReadString();
              } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "error") {
                standardErrorStringTemporary = xmlReader.ReadString();
              } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "launchError") {
                launchErrorStringTemporary = xmlReader.ReadString();
              } else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "removePrograms") {
                removeProgramTextTemporary = xmlReader.ReadString();
              }
            }
            // Each text is made non-null and kept both in this form and in settings.
            if (headerInstructionTextTemporary == null) {
              headerInstructionTextTemporary = "";
            }
            headerInstructionText = headerInstructionTextTemporary;
            settings.SetHeaderInstructionText(headerInstructionTextTemporary);
            if (standardErrorStringTemporary == null) {
              standardErrorStringTemporary = "";
            }
            standardErrorString = standardErrorStringTemporary;
            settings.SetStandardErrorString(standardErrorStringTemporary);
            if (launchErrorStringTemporary == null) {
              launchErrorStringTemporary = "";
            }
            launchErrorString = launchErrorStringTemporary;
            settings.SetLaunchErrorString(launchErrorString);
            if (removeProgramTextTemporary == null) {
              removeProgramTextTemporary = "";
            }
            removeProgramText = removeProgramTextTemporary;
            settings.SetRemoveProgramsText(removeProgramTextTemporary);
          }
        }
        xmlReader.Close();
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /// <summary>
    /// This method clears the interface to be painted again
    /// </summary>
    ///
    private void ClearInterface() {
      try {
        panel2.Controls.Clear();
        panel3.Controls.Clear();
        descriptionHeaderLabel.Text = "";
        descriptionLabel.Text = "";
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /// <summary>
    /// This method is drawn the interface according all information read
    /// from launcher.xml file.
    /// </summary>
    ///
    private void DrawInterface() {
      try {
        // Old controls are removed first because a category click draws again onto the same
        // panels.
        ClearInterface();
        DrawSideMenu();
        int minHorizontalPosition = 10;
        int verticalSize = 82;
        int horizontalSize = 64;
        int horizontalSpace = 16;

        Item item = null;
        Button button = null;
        Icon tempIcon = null;
        Image tempImage = null;
        int ctr = 0;
        Boolean first = true;

        // Header and icon come from categoryMain; if a file is missing, the previous background
        // and icon stay.
        if (File.Exists(header)) {
          tempImage = new Bitmap(header);
          panel1.BackgroundImage = tempImage;
        }
        if (File.Exists(icon)) {
          tempIcon = new Icon(icon);
          Icon = tempIcon;
        }
        // The window title takes the raw name, while the label gets the escaped one.
        if (name != "") {
          Text = name;
          headerLabel.Text = ReplaceSpecialCharacters(name);
        }
        if (headerInstructionText != "") {
          headerInstructionLabel.Text = headerInstructionText;
        }
        if (removeProgramText != "") {
          button1.Text = removeProgramText;
        }
        // At most keys 1 to 8 are considered. An item beyond key 8 is never shown, even when
        // earlier ones are invalid, and counterMax keeps the lowered value.
        if (counterMax > 8) {
          counterMax = 8;
        }
        for (int cont = 1; cont <= counterMax; cont++) {
          item = (Item)itemList[cont];
          if (item.IsValidItem()) {
            // The first valid item fills the description area before any hover.
            if (first) {
              first = false;
              descriptionHeaderLabel.Text = item.GetName();
              descriptionLabel.Text = item.GetDescription();
            }
            // ctr counts only valid items, so an invalid item leaves no gap in the row.
            ctr = ctr + 1;
            tempImage = new Bitmap(item.GetImage());
            button = new Button();
            // The name carries the itemList key, not the position in the row. The mouse and click
            // handlers strip the 6-character "Button" prefix to find the item again.
            button.Name = "Button" + cont;
            button.Image = tempImage;
            button.ImageAlign = ContentAlignment.MiddleCenter;
            button.Size = new Size(horizontalSize, verticalSize);
            // x = (ctr-1)*(64+16)+10, so the third shown button sits at x 170.
            button.Location = new Point(((ctr - 1) * horizontalSize) + ((ctr - 1) * horizontalSpace) + minHorizontalPosition, 5);
            button.BackColor = Color.Transparent;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.ForeColor = Color.Transparent;
            button.TabIndex = ctr;
            button.AccessibleName = item.GetName();
            button.AccessibleDescription = item.GetDescription();
            button.MouseEnter += new EventHandler(this.button_MouseEnter);
            button.MouseLeave += new EventHandler(this.button_MouseLeave);
            button.Click += new EventHandler(this.button_Click);
            panel3.Controls.Add(button);
          }
        }
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /// <summary>
    /// This method draws the menu on the left side.
    /// </summary>
    ///
    ///
    private void DrawSideMenu() {
      try {
        Category category;
        int categoriesCount = 0;
        int width = 140;
        int height = 40;
        int firstTop = 20;
        int spaceHeight = 10;
        int left = 7;
        LinkLabel label = null;
        // At most 4 categories are shown, and categoryMax keeps the lowered value.
        if (categoryMax > 4) {
          categoryMax = 4;
        }
        for (int r = 1; r <= categoryMax; r++) {
          category = (Category)categoryList[r];
          if (category.IsValid()) {
            categoriesCount = categoriesCount + 1;
            label = new LinkLabel();
            label.BackColor = Color.Transparent;
            label.Text = ReplaceSpecialCharacters(category.GetCategoryName());
            // The click handler strips the 9-character "LinkLabel" prefix and uses the number as a
            // categoryList key. It equals r only while every stored category still passes IsValid
            // here.
            label.Name = "LinkLabel" + categoriesCount.ToString();
            label.Size = new Size(width, height);
            label.Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            // y = (n-1)*40 + n*10 + 20, so the second link sits at y 80.
            label.Location = new Point(left, ((categoriesCount - 1) * height) + (categoriesCount * spaceHeight) + firstTop);
            label.LinkColor = Color.White;
            label.ActiveLinkColor = Color.Orange;
            label.TabIndex = categoriesCount;
            label.LinkBehavior = LinkBehavior.HoverUnderline;
            label.MouseEnter += new EventHandler(this.sideMenuLinkLabel_MouseEnter);
            label.MouseLeave += new EventHandler(this.sideMenuLinkLabel_MouseLeave);
            label.Click += new EventHandler(this.sideMenuLinkLabel_Click);
            panel2.Controls.Add(label);
          }
        }
      } catch {
        MessageBox.Show(standardErrorString);
        Close();
      }
    }

    /// <summary>
    /// This method adds the special offers button to this app
    /// </summary>
    ///
    private void AddDealsButton() {
      // Any failure here is swallowed, so the form still runs without this button.
      try {
        // This relative path is resolved against the current working directory, not appPath.
        if (File.Exists(Path.Combine("images", "tag_button.png"))) {
          Image image = new Bitmap(Path.Combine("images", "tag_button.png"));
          PictureBox pictureBox = new PictureBox();
          pictureBox.Image = image;
          pictureBox.Location = new System.Drawing.Point(5, 10);
          pictureBox.Name = "pictureBox1";
          pictureBox.Size = new System.Drawing.Size(148, 61);
          pictureBox.TabIndex = 20;
          pictureBox.TabStop = true;
          pictureBox.Cursor = Cursors.Hand;
          pictureBox.Click += new System.EventHandler(this.DealsButton_Click);
          panel6.Controls.Add(pictureBox);
        }
      } catch {

      }
    }

    /// <summary>
    /// This method makes some actions when the mouse enters a side menu option
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void sideMenuLinkLabel_MouseEnter(object sender, EventArgs e) {
      try {
        LinkLabel label = (LinkLabel)sender;
        label.LinkColor = Color.Orange;
      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method makes some actions when the mouse leave a side menu option
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void sideMenuLinkLabel_MouseLeave(object sender, EventArgs e) {
      try {
        LinkLabel label = (LinkLabel)sender;
        label.LinkColor = Color.White;
      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method makes some actions when user click on a option in the side menu
    /// and it select a file to be readed
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void sideMenuLinkLabel_Click(object sender, EventArgs e) {
      try {
        string name = "";
        string input = "";
        int index = 0;
        // These are exact type checks. For any other sender the index stays 0, which is reported
        // and stops.
        if (sender.GetType() == typeof(LinkLabel)) {
          LinkLabel label = (LinkLabel)sender;
          name = label.Name;
          input = name.Substring(9);
          index = Convert.ToInt32(input);
        } else if (sender.GetType() == typeof(Button)) {
          Button btn = (Button)sender;
          name = btn.Name;
          input = name.Substring(9);
          index = Convert.ToInt32(input);
        }
        if (index == 0) {
          MessageBox.Show(standardErrorString);
          return;
        }
        Category category = (Category)categoryList[index];
        string file = category.GetCategoryFile();
        if (file == null) {
          file = @"e:\test.xml";
        }
        if (File.Exists(file)) {
          // Loading the category file replaces all data, then both the menu and the buttons are
          // redrawn from it.
          ReadXMLFile(file);
          DrawInterface();
        } else {
          MessageBox.Show(standardErrorString);
        }
      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method makes some actions when the mouse enters a button menu
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void button_MouseEnter(object sender, EventArgs e) {
      try {
        Item item = null;
        string input = "";
        string name = "";
        int index = 0;
        Image tempImage = null;
        Color color = Color.FromArgb(20, 63, 116);
        Button btn = (Button)sender;
        name = btn.Name;
        // The text after "Button" is the itemList key set in DrawInterface.
        input = name.Substring(6);
        index = Convert.ToInt32(input);
        item = (Item)itemList[index];
        btn.ForeColor = Color.Transparent;
        btn.FlatStyle = FlatStyle.Flat;
        btn.FlatAppearance.BorderSize = 0;
        // A new Bitmap is made from the hover image on every enter; a missing file throws and
        // shows the error box.
        tempImage = new Bitmap(item.GetHoverImage());
        btn.Image = tempImage;
        btn.BackColor = color;
        descriptionHeaderLabel.Text = item.GetName();
        descriptionLabel.Text = item.GetDescription();
      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method makes some actions when the mouse leave a button menu
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void button_MouseLeave(object sender, EventArgs e) {
      try {
        Item item = null;
        string input = "";
        string name = "";
        int index = 0;
        Image tempImage = null;
        Button btn = (Button)sender;
        // This restores the idle look and the normal image.
        btn.BackColor = Color.Transparent;
        btn.FlatStyle = FlatStyle.Flat;
        btn.ForeColor = Color.Transparent;
        name = btn.Name;
        input = name.Substring(6);
        index = Convert.ToInt32(input);
        item = (Item)itemList[index];
        tempImage = new Bitmap(item.GetImage());
        btn.Image = tempImage;

      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method makes some actions when the user click a option in
    /// the main area of the screen
    /// </summary>
    ///
    ///	<param name="sender">
    /// parameter that tell what control is generating the event
    /// </param>
    /// <param name="e">
    /// params extends from EventArgs class
    /// </param>
    ///
    ///
    private void button_Click(object sender, EventArgs e) {
      try {
        Item item = null;
        string input = "";
        string name = "";
        int index = 0;
        Button button = (Button)sender;
        name = button.Name;
        input = name.Substring(6);
        index = Convert.ToInt32(input);
        if (index == 0) {
          MessageBox.Show(standardErrorString);
        }
        item = (Item)itemList[index];
        LaunchProcess(item);
      } catch {
        MessageBox.Show(standardErrorString);
      }
    }

    /// <summary>
    /// This method launch the process that was linked to this application.
    /// </summary>
    ///
    ///	<param name="item">
    /// parameter that contains the item with the path to be launch
    /// </param>
    ///
    private void LaunchProcess(Item item) {
      try {
        // A quote in target means a quoted path followed by arguments; otherwise the whole trimmed
        // target is the file name.
        if (item.HasTargetParameters()) {
          // A missing target file shows the standard error, while a failed start shows the launch
          // error.
          if (item.TargetFileExists()) {
            string path = null;
            string args = null;
            path = item.GetTargetFileName();
            args = item.GetTargetParameter();
            Process launcher = new Process();
            launcher.EnableRaisingEvents = false;
            launcher.StartInfo.FileName = path;
            launcher.StartInfo.Arguments = args;
            launcher.Start();
          } else {
            MessageBox.Show(standardErrorString);
          }
        } else {
          if (item.TargetFileExists()) {
            string path = null;

            path = item.GetTargetFileName();
            Process launcher = new Process();
            launcher.EnableRaisingEvents = false;
            launcher.StartInfo.FileName = path;
            launcher.Start();
          } else {
            MessageBox.Show(standardErrorString);
          }
        }
      } catch {
        MessageBox.Show(launchErrorString);
      }
    }

    /// <summary>
    /// This method launch the process that was linked to this application.
    /// </summary>
    ///
    ///	<param name="location">
    /// parameter that contains the location of the executable to be launch
    /// </param>
    ///
    private void LaunchProcess(string location) {
      // This follows the same quote rule as Item: text before the first quote is dropped, the
      // first quoted text is the file, and the rest is arguments.
      if (location.IndexOf("\"") != -1) {
        try {
          string path = null;
          string args = null;
          // For "C:\a b\x.exe" -q this gives from 1, end 14, path C:\a b\x.exe and args -q.
          // Without a closing quote, end is 0 and Substring throws, which shows the launch error.
          int from = location.IndexOf("\"") + 1;
          int end = location.IndexOf("\"", from) + 1;
          path = location.Substring(from, end - from - 1);
          args = location.Substring(end).Trim();
          Process launcher = new Process();
          launcher.EnableRaisingEvents = false;
          launcher.StartInfo.FileName = path;
          launcher.StartInfo.Arguments = args;
          launcher.Start();
        } catch {
          MessageBox.Show(launchErrorString);
        }
      } else {
        // With no quote, the whole string is the file name and no arguments are passed.
        try {
          Process launcher = new Process();
          launcher.EnableRaisingEvents = false;
          launcher.StartInfo.FileName = location;
          launcher.Start();
        } catch {
          MessageBox.Show(launchErrorString);
        }
      }
    }

    private void button1_Click(object sender, EventArgs e) {
      try {
        LaunchAddRemovePrograms();
      } catch {
        MessageBox.Show(launchErrorString);
      }
    }

    /// <summary>
    /// This method launch the windows add remove programs dialog box.
    /// </summary>
    ///
    ///
    private void LaunchAddRemovePrograms() {
      try {
        string location = "appwiz.cpl";
        LaunchProcess(location);
      } catch {
        MessageBox.Show(launchErrorString);
      }
    }

    /// <summary>
    /// This method replace special characters to they can be read
    /// correctly in the presentation layer.
    /// </summary>
    ///
    ///	<param name="text">
    /// parameter that is the text to be replaced.
    /// </param>
    ///
    private string ReplaceSpecialCharacters(string text) {
      // Labels treat a single & as a mnemonic marker, so doubling it shows one & literally.
      return text.Replace("&", "&&");
    }

    private string AddCurrentAppPath(string relativePath) {
      return appPath + @"\" + relativePath;
    }

    private void DealsButton_Click(object sender, EventArgs e) {
      try {
        LaunchProcess("iexplore.exe \"http://accessories.shop.example/sna/sna.aspx?c=us&cs=19&l=en&s=dhs&~topic=odg_snp\"");
      } catch {
        MessageBox.Show(launchErrorString);
      }
    }
  }
}
