/*
 * NUnit tests that drive the launcher's Form1 through its private methods using reflection, then
 * check the controls it builds and the programs it starts. SetUp gives each test a new temporary
 * folder and a new form, and TearDown disposes the form and deletes the folder. The helpers write
 * one-colour PNGs, shell scripts that log their arguments, and launcher XML pages into that
 * folder. A test must load a page (ReadXMLFile, then DrawInterface) before it looks up buttons or
 * labels. The scripts, chmod, mono and xdotool mean these tests need a Unix-like desktop with
 * those tools installed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Launcher.Tests {
  [TestFixture]
  public class LauncherTests {
    private string dir;
    private Form1 form;
    private bool errorShown;

    [SetUp]
    public void SetUp() {
      // The "N" format gives 32 hex digits with no hyphens, so every test gets its own folder and
      // no files carry over between tests.
      dir = Path.Combine(Path.GetTempPath(), "launcher-test-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      form = new Form1();
      errorShown = false;
    }

    [TearDown]
    public void TearDown() {
      // Recursive delete removes the images, scripts, logs and pages in one call.
      form.Dispose();
      Directory.Delete(dir, true);
    }

    // Writes a one-colour PNG, so that a button's image tells which file it came from.
    private string Image(string file, Color color) {
      string path = Path.Combine(dir, file);
      using (Bitmap bitmap = new Bitmap(64, 64, PixelFormat.Format32bppArgb)) {
        using (Graphics graphics = Graphics.FromImage(bitmap)) {
          graphics.Clear(color);
        }
        bitmap.Save(path, ImageFormat.Png);
      }
      return path;
    }

    // Writes an executable script that appends its arguments, in brackets, to its .log file.
    private string Script(string file) {
      string path = Path.Combine(dir, file);
      // The log path is the script path plus ".log". $* joins the arguments with spaces, so
      // "--flag" logs "[--flag]" and a call with no arguments logs "[]".
      File.WriteAllText(path, "#!/bin/sh\necho \"[$*]\" >> \"" + path + ".log\"\n");
      // WaitForExit makes sure the script is executable before any test tries to start it.
      Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
      return path;
    }

    /// <summary>
    /// Polls up to 100 times at 100 ms (about 10 s) until the log has at least count lines.
    /// Assert.Fail throws, so the null return is only there because every path must return a value.
    /// </summary>
    private string[] WaitForLines(string log, int count) {
      for (int wait = 0; wait < 100; wait++) {
        if (File.Exists(log) && File.ReadAllLines(log).Length >= count) {
          return File.ReadAllLines(log);
        }
        Thread.Sleep(100);
      }
      Assert.Fail("nothing was started: " + log + " has fewer than " + count + " lines");
      return null;
    }

    /// <summary>
    /// Only name, target and description are XML-escaped. The image paths go in raw, which relies
    /// on the temporary folder path containing no XML-special characters.
    /// </summary>
    private string Item(string name, string image, string hoverImage, string descriptionImage, string target, string description) {
      return string.Format("<item name=\"{0}\" image=\"{1}\" hoverImage=\"{2}\" descriptionImage=\"{3}\" target=\"{4}\">{5}</item>",
        SecurityElement.Escape(name), image, hoverImage, descriptionImage, SecurityElement.Escape(target), SecurityElement.Escape(description));
    }

    /// <summary>
    /// One red image serves as image, hover image and description image, so every file the item
    /// needs exists.
    /// </summary>
    private string ValidItem(string name, string target) {
      string image = Image(name + ".png", Color.Red);
      return Item(name, image, image, image, target, name + " description");
    }

    /// <summary>
    /// The settings texts are fixed values that HeaderShowsTheNameWithAmpersandAndTheSettingsTexts
    /// checks. The body is inserted unescaped so it can carry item and categoryOther elements.
    /// </summary>
    private string Page(string file, string name, string body) {
      string path = Path.Combine(dir, file);
      File.WriteAllText(path, "<launcher><settings><headerInstructionText>Pick one</headerInstructionText><error>Launcher error</error>"
        + "<launchError>Launch error</launchError><removePrograms>Remove them</removePrograms></settings>"
        + "<categoryMain>" + SecurityElement.Escape(name) + "</categoryMain>" + body + "</launcher>");
      return path;
    }

    // Calls a private method of Form1; an error box it opens is closed and fails the test.
    private void Call(string method, params object[] args) {
      // A Windows Forms timer ticks through the message loop, so it can fire while the invoked
      // method is still running with a box open. Any open form other than the tested one is taken
      // as an error box and closed.
      System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
      closer.Interval = 200;
      closer.Tick += delegate {
        foreach (Form open in Application.OpenForms) {
          if (open != form) {
            errorShown = true;
            open.Close();
            // Closes one form per tick, 200 ms apart.
            return;
          }
        }
      };
      closer.Start();
      typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
      // Disposing stops the timer before the assertion, so it cannot fire during later steps.
      closer.Dispose();
      Assert.IsFalse(errorShown, "an error box was shown by " + method);
    }

    // Loads a page the way Form1_Load does.
    private void Load(string page) {
      Call("ReadXMLFile", page);
      Call("DrawInterface");
    }

    private Control Panel(string name) {
      // The indexer looks controls up by Name and returns null when there is none; several tests
      // rely on that null.
      return form.Controls[name];
    }

    private Control Child(string panel, string name) {
      return Panel(panel).Controls[name];
    }

    [Test]
    public void HoveringAnItemShowsItsNameDescriptionAndHoverImage() {
      string image = Image("image.png", Color.Red);
      string hover = Image("hover.png", Color.Lime);
      Load(Page("launcher.xml", "Main", ValidItem("First", Script("first.sh"))
        + Item("Second", image, hover, image, Script("second.sh"), "Second & more")));
      // Buttons are numbered by the item's position in the XML, so Button2 belongs to the second
      // item.
      Button button = (Button)Panel("panel3").Controls["Button2"];

      Call("button_MouseEnter", button, EventArgs.Empty);
      Assert.AreEqual("Second", Child("panel4", "descriptionHeaderLabel").Text);
      Assert.AreEqual("Second & more", Child("panel4", "descriptionLabel").Text);
      // Pixel (1, 1) tells the lime hover image apart from the red normal image.
      Assert.AreEqual(Color.Lime.ToArgb(), ((Bitmap)button.Image).GetPixel(1, 1).ToArgb());

      Call("button_MouseLeave", button, EventArgs.Empty);
      Assert.AreEqual(Color.Red.ToArgb(), ((Bitmap)button.Image).GetPixel(1, 1).ToArgb());
    }

    [Test]
    public void ClickingAnItemStartsItsTargetWithAndWithoutParameters() {
      string script = Script("target.sh");
      // The first target is a quoted path followed by a parameter, and the launcher should pass
      // only "--flag" to the script. The plain path should start the script with no arguments.
      Load(Page("launcher.xml", "Main", ValidItem("Quoted", "\"" + script + "\" --flag") + ValidItem("Plain", script)));

      Call("button_Click", Panel("panel3").Controls["Button1"], EventArgs.Empty);
      // Waiting for the first line before the second click keeps the log lines in click order.
      WaitForLines(script + ".log", 1);
      Call("button_Click", Panel("panel3").Controls["Button2"], EventArgs.Empty);
      CollectionAssert.AreEqual(new string[] { "[--flag]", "[]" }, WaitForLines(script + ".log", 2));
    }

    [Test]
    public void AnItemMissingAFileGetsNoButtonAndTheFirstDrawnItemIsDescribed() {
      string image = Image("image.png", Color.Red);
      string target = Script("target.sh");
      string missing = Path.Combine(dir, "missing");
      Load(Page("launcher.xml", "Main", Item("NoTarget", image, image, image, missing, "")
        + Item("NoImage", missing, image, image, target, "")
        + Item("NoHover", image, missing, image, target, "")
        + Item("NoDescriptionImage", image, image, missing, target, "")
        + ValidItem("Drawn", target) + ValidItem("Later", target)));

      // Each of the first four items lacks one file, so only Drawn and Later get buttons. Drawn
      // keeps the name Button5 from its fifth place in the XML, and it fills the description panel
      // because it is the first item drawn.
      Assert.AreEqual(2, Panel("panel3").Controls.Count);
      Assert.AreEqual("Drawn", Panel("panel3").Controls["Button5"].AccessibleName);
      Assert.AreEqual("Drawn", Child("panel4", "descriptionHeaderLabel").Text);
      Assert.AreEqual("Drawn description", Child("panel4", "descriptionLabel").Text);
    }

    [Test]
    public void NoMoreThanEightItemButtonsAreDrawn() {
      string target = Script("target.sh");
      string items = "";
      // Nine items are written, one more than the eight buttons expected.
      for (int count = 1; count <= 9; count++) {
        items += ValidItem("Item" + count, target);
      }
      Load(Page("launcher.xml", "Main", items));

      Assert.AreEqual(8, Panel("panel3").Controls.Count);
      Assert.IsNull(Panel("panel3").Controls["Button9"]);
    }

    [Test]
    public void StartingLauncherExeShowsTheWindowNamedInLauncherXml() {
      // Copies the assembly that holds Form1 as Launcher.exe next to launcher.xml. The working
      // directory is set to the folder so the launcher finds its XML there.
      File.Copy(typeof(Form1).Assembly.Location, Path.Combine(dir, "Launcher.exe"));
      Page("launcher.xml", "Start Job Window", "");
      ProcessStartInfo start = new ProcessStartInfo("mono", "Launcher.exe");
      start.WorkingDirectory = dir;
      start.UseShellExecute = false;
      Process launcher = Process.Start(start);
      try {
        string found = "";
        // Polls up to 60 times every 500 ms (about 30 s). The search pattern is anchored, so only
        // an exact title matches, and an empty output means no window was found.
        for (int wait = 0; wait < 60 && found == ""; wait++) {
          Thread.Sleep(500);
          ProcessStartInfo search = new ProcessStartInfo("xdotool", "search --name \"^Start Job Window$\"");
          search.UseShellExecute = false;
          search.RedirectStandardOutput = true;
          Process xdotool = Process.Start(search);
          found = xdotool.StandardOutput.ReadToEnd().Trim();
          xdotool.WaitForExit();
        }
        Assert.AreNotEqual("", found, "no window titled with the categoryMain name");
        // The launcher must still be running, not just have opened and closed.
        Assert.IsFalse(launcher.HasExited);
      } finally {
        if (!launcher.HasExited) {
          launcher.Kill();
        }
      }
    }

    [Test]
    public void HeaderShowsTheNameWithAmpersandAndTheSettingsTexts() {
      Load(Page("launcher.xml", "Tom & Jerry", ""));

      Assert.AreEqual("Tom & Jerry", form.Text);
      // Windows Forms treats a single & in a label as a mnemonic marker, so the label holds "&&"
      // while the window title keeps one &.
      Assert.AreEqual("Tom && Jerry", Child("panel1", "headerLabel").Text);
      Assert.AreEqual("Pick one", Child("panel1", "headerInstructionLabel").Text);
      Assert.AreEqual("Remove them", Child("panel5", "button1").Text);
    }

    [Test]
    public void RemoveProgramsStartsAppwizFromPath() {
      // The script is named appwiz.cpl, and putting the folder first in PATH makes the launcher's
      // start of appwiz.cpl run it. PATH is process-wide, so it is restored in finally.
      string script = Script("appwiz.cpl");
      string path = Environment.GetEnvironmentVariable("PATH");
      Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
      try {
        Call("button1_Click", Child("panel5", "button1"), EventArgs.Empty);
        WaitForLines(script + ".log", 1);
      } finally {
        Environment.SetEnvironmentVariable("PATH", path);
      }
    }

    [Test]
    public void OffersButtonShowsOnlyWhenItsImageIsInTheWorkingFolder() {
      string working = Environment.CurrentDirectory;
      try {
        // AddDealsButton looks for images/tag_button.png relative to the working folder, so it is
        // called once without the image and once with it.
        Environment.CurrentDirectory = dir;
        Call("AddDealsButton");
        Assert.IsNull(Panel("panel6").Controls["pictureBox1"]);

        Directory.CreateDirectory(Path.Combine(dir, "images"));
        Image(Path.Combine("images", "tag_button.png"), Color.Orange);
        Call("AddDealsButton");
        Assert.IsNotNull(Panel("panel6").Controls["pictureBox1"]);
      } finally {
        Environment.CurrentDirectory = working;
      }
    }

    [Test]
    public void ClickingASideMenuLinkLoadsThatPage() {
      string target = Script("target.sh");
      string second = Page("second.xml", "Second page", ValidItem("SecondItem", target));
      Load(Page("launcher.xml", "Main", ValidItem("MainItem", target)
        + "<categoryOther file=\"" + second + "\">Second</categoryOther>"
        + "<categoryOther file=\"" + second + "\">Again</categoryOther>"));
      // Two categoryOther entries give two links, even though both point to the same page.
      Assert.AreEqual(2, Panel("panel2").Controls.Count);

      Call("sideMenuLinkLabel_Click", Panel("panel2").Controls["LinkLabel1"], EventArgs.Empty);
      Assert.AreEqual("Second page", Child("panel1", "headerLabel").Text);
      Assert.AreEqual("SecondItem", Panel("panel3").Controls["Button1"].AccessibleName);
      // The second page has no categoryOther entries, so loading it empties the side menu.
      Assert.AreEqual(0, Panel("panel2").Controls.Count);
    }

    [Test]
    public void SideMenuSkipsMissingPagesAndDrawsNoMoreThanFourLinks() {
      // The first entry points to a file that does not exist and should be skipped. Five real
      // pages follow it.
      string categories = "<categoryOther file=\"" + Path.Combine(dir, "missing.xml") + "\">Missing</categoryOther>";
      for (int count = 1; count <= 5; count++) {
        categories += "<categoryOther file=\"" + Page("page" + count + ".xml", "Page", "") + "\">Page" + count + "</categoryOther>";
      }
      Load(Page("launcher.xml", "Main", categories));

      Assert.AreEqual(4, Panel("panel2").Controls.Count);
      for (int count = 1; count <= 4; count++) {
        // Links are numbered by drawn order, not by XML position. So LinkLabel1 shows Page1 even
        // though Page1 is the second entry, which differs from how buttons are numbered.
        Assert.AreEqual("Page" + count, Panel("panel2").Controls["LinkLabel" + count].Text);
      }
    }
  }
}
