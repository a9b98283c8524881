namespace Launcher {
  public partial class Form1 : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Label descriptionHeaderLabel;
    private System.Windows.Forms.Label headerInstructionLabel;
    private System.Windows.Forms.Panel panel6;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.panel1 = new System.Windows.Forms.Panel();
      this.headerInstructionLabel = new System.Windows.Forms.Label();
      this.headerLabel = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.descriptionLabel = new System.Windows.Forms.Label();
      this.descriptionHeaderLabel = new System.Windows.Forms.Label();
      this.panel5 = new System.Windows.Forms.Panel();
      this.button1 = new System.Windows.Forms.Button();
      this.panel6 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel5.SuspendLayout();
      this.SuspendLayout();
      //
      // panel1
      //
      this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
      this.panel1.Controls.Add(this.headerInstructionLabel);
      this.panel1.Controls.Add(this.headerLabel);
      this.panel1.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.panel1.Location = new System.Drawing.Point(-1, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(800, 160);
      this.panel1.TabIndex = 0;
      //
      // headerInstructionLabel
      //
      this.headerInstructionLabel.AutoSize = true;
      this.headerInstructionLabel.BackColor = System.Drawing.Color.Transparent;
      this.headerInstructionLabel.Font = new System.Drawing.Font("Segoe UI", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
      this.headerInstructionLabel.ForeColor = System.Drawing.Color.Navy;
      this.headerInstructionLabel.Location = new System.Drawing.Point(164, 138);
      this.headerInstructionLabel.Name = "headerInstructionLabel";
      this.headerInstructionLabel.Size = new System.Drawing.Size(0, 13);
      this.headerInstructionLabel.TabIndex = 1;
      //
      // headerLabel
      //
      this.headerLabel.AutoSize = true;
      this.headerLabel.BackColor = System.Drawing.Color.Transparent;
      this.headerLabel.Font = new System.Drawing.Font("Segoe UI", 24f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
      this.headerLabel.ForeColor = System.Drawing.Color.Navy;
      this.headerLabel.Location = new System.Drawing.Point(170, 55);
      this.headerLabel.Name = "headerLabel";
      this.headerLabel.Size = new System.Drawing.Size(0, 32);
      this.headerLabel.TabIndex = 0;
      //
      // panel2
      //
      this.panel2.BackColor = System.Drawing.Color.Transparent;
      this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
      this.panel2.Location = new System.Drawing.Point(-1, 161);
      this.panel2.Margin = new System.Windows.Forms.Padding(0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(153, 214);
      this.panel2.TabIndex = 1;
      //
      // panel3
      //
      this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
      this.panel3.Location = new System.Drawing.Point(152, 161);
      this.panel3.Margin = new System.Windows.Forms.Padding(0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(647, 93);
      this.panel3.TabIndex = 2;
      //
      // panel4
      //
      this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
      this.panel4.Controls.Add(this.descriptionLabel);
      this.panel4.Controls.Add(this.descriptionHeaderLabel);
      this.panel4.Location = new System.Drawing.Point(152, 254);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(647, 201);
      this.panel4.TabIndex = 3;
      //
      // descriptionLabel
      //
      this.descriptionLabel.AutoSize = true;
      this.descriptionLabel.Font = new System.Drawing.Font("Segoe UI", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
      this.descriptionLabel.ForeColor = System.Drawing.Color.Navy;
      this.descriptionLabel.Location = new System.Drawing.Point(24, 58);
      this.descriptionLabel.MaximumSize = new System.Drawing.Size(600, 120);
      this.descriptionLabel.Name = "descriptionLabel";
      this.descriptionLabel.Size = new System.Drawing.Size(0, 20);
      this.descriptionLabel.TabIndex = 1;
      //
      // descriptionHeaderLabel
      //
      this.descriptionHeaderLabel.AutoSize = true;
      this.descriptionHeaderLabel.Font = new System.Drawing.Font("Segoe UI", 17f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
      this.descriptionHeaderLabel.ForeColor = System.Drawing.Color.Navy;
      this.descriptionHeaderLabel.Location = new System.Drawing.Point(22, 22);
      this.descriptionHeaderLabel.MaximumSize = new System.Drawing.Size(300, 25);
      this.descriptionHeaderLabel.Name = "descriptionHeaderLabel";
      this.descriptionHeaderLabel.Size = new System.Drawing.Size(0, 23);
      this.descriptionHeaderLabel.TabIndex = 0;
      //
      // panel5
      //
      this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
      this.panel5.Controls.Add(this.button1);
      this.panel5.Location = new System.Drawing.Point(-1, 454);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(800, 37);
      this.panel5.TabIndex = 4;
      //
      // button1
      //
      this.button1.Font = new System.Drawing.Font("Segoe UI", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
      this.button1.Location = new System.Drawing.Point(645, 7);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(148, 23);
      this.button1.TabIndex = 0;
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      //
      // panel6
      //
      this.panel6.BackColor = System.Drawing.Color.Transparent;
      this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
      this.panel6.Location = new System.Drawing.Point(-1, 374);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(153, 80);
      this.panel6.TabIndex = 5;
      //
      // Form1
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(798, 490);
      this.Controls.Add(this.panel6);
      this.Controls.Add(this.panel5);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "Form1";
      this.Load += new System.EventHandler(this.Form1_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel5.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
