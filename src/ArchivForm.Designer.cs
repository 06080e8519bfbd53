namespace OutLookEMail2OSS { partial class ArchivForm {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchivForm));
            this.Lieferantennummer = new System.Windows.Forms.Label();
            this.lnummer = new EWSoftware.ListControls.MultiColumnComboBox();
            this.Bestellnummer = new System.Windows.Forms.Label();
            this.logbox = new System.Windows.Forms.ListBox();
            this.Ausgabe = new System.Windows.Forms.Label();
            this.archivieren = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.bnummer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.einstellungen = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.zusatz = new System.Windows.Forms.TextBox();
            this.FlexibleFormBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lnummer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlexibleFormBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Lieferantennummer
            // 
            resources.ApplyResources(this.Lieferantennummer, "Lieferantennummer");
            this.Lieferantennummer.Name = "Lieferantennummer";
            // 
            // lnummer
            // 
            resources.ApplyResources(this.lnummer, "lnummer");
            this.lnummer.DropDownFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnummer.Name = "lnummer";
            this.lnummer.SelectedIndexChanged += new System.EventHandler(this.lnummer_SelectedIndexChanged);
            // 
            // Bestellnummer
            // 
            resources.ApplyResources(this.Bestellnummer, "Bestellnummer");
            this.Bestellnummer.Name = "Bestellnummer";
            // 
            // logbox
            // 
            this.logbox.FormattingEnabled = true;
            resources.ApplyResources(this.logbox, "logbox");
            this.logbox.Name = "logbox";
            // 
            // Ausgabe
            // 
            resources.ApplyResources(this.Ausgabe, "Ausgabe");
            this.Ausgabe.Name = "Ausgabe";
            // 
            // archivieren
            // 
            resources.ApplyResources(this.archivieren, "archivieren");
            this.archivieren.Name = "archivieren";
            this.archivieren.UseVisualStyleBackColor = true;
            this.archivieren.Click += new System.EventHandler(this.OnArchiv);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnAbruch);
            // 
            // bnummer
            // 
            resources.ApplyResources(this.bnummer, "bnummer");
            this.bnummer.Name = "bnummer";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Tag = "<a href='https://www.vendor.example'></a>";
            this.linkLabel1.UseCompatibleTextRendering = true;
            // 
            // einstellungen
            // 
            resources.ApplyResources(this.einstellungen, "einstellungen");
            this.einstellungen.Name = "einstellungen";
            this.einstellungen.UseVisualStyleBackColor = true;
            this.einstellungen.Click += new System.EventHandler(this.OnSetup);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // zusatz
            // 
            resources.ApplyResources(this.zusatz, "zusatz");
            this.zusatz.Name = "zusatz";
            // 
            // FlexibleFormBindingSource
            // 
            this.FlexibleFormBindingSource.DataSource = this;
            this.FlexibleFormBindingSource.Position = 0;
            this.FlexibleFormBindingSource.CurrentChanged += new System.EventHandler(this.FlexibleFormBindingSource_CurrentChanged);
            // 
            // ArchivForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zusatz);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.einstellungen);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnummer);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.archivieren);
            this.Controls.Add(this.Ausgabe);
            this.Controls.Add(this.logbox);
            this.Controls.Add(this.Bestellnummer);
            this.Controls.Add(this.lnummer);
            this.Controls.Add(this.Lieferantennummer);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.FlexibleFormBindingSource, "CaptionText", true));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchivForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.ArchivForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lnummer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlexibleFormBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Lieferantennummer;
        private EWSoftware.ListControls.MultiColumnComboBox lnummer;
        private System.Windows.Forms.Label Bestellnummer;
        private System.Windows.Forms.ListBox logbox;
        private System.Windows.Forms.Label Ausgabe;
        private System.Windows.Forms.Button archivieren;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox bnummer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button einstellungen;
        private System.Windows.Forms.TextBox zusatz;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.BindingSource FlexibleFormBindingSource;
    }
}
