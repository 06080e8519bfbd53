namespace OutLookEMail2OSS { partial class SetupForm {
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.druckername = new System.Windows.Forms.TextBox();
            this.steuerpfad = new System.Windows.Forms.TextBox();
            this.bridgepfad = new System.Windows.Forms.TextBox();
            this.hierarchiepfad = new System.Windows.Forms.TextBox();
            this.gruppenname = new System.Windows.Forms.TextBox();
            this.servername = new System.Windows.Forms.TextBox();
            this.datenbankname = new System.Windows.Forms.TextBox();
            this.abteilung = new System.Windows.Forms.TextBox();
            this.archivempfaenger = new System.Windows.Forms.TextBox();
            this.betreff = new System.Windows.Forms.TextBox();
            this.betreffkennung = new System.Windows.Forms.TextBox();
            this.benachrichtigung = new System.Windows.Forms.CheckBox();
            this.dialogzeigen = new System.Windows.Forms.CheckBox();
            this.sortLieferantennummer = new System.Windows.Forms.RadioButton();
            this.sortName = new System.Windows.Forms.RadioButton();
            this.ok = new System.Windows.Forms.Button();
            this.abbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.Text = "Druckername:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.Text = "Steuerpfad:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.Text = "Bridgepfad:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 20);
            this.label4.Text = "Hierarchiepfad:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 20);
            this.label5.Text = "Gruppenname:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 20);
            this.label6.Text = "Server:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 170);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 20);
            this.label7.Text = "Datenbank:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 196);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 20);
            this.label8.Text = "Abteilung:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 222);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 20);
            this.label9.Text = "Archiv-Empfänger:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 248);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(150, 20);
            this.label10.Text = "Betreff:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 274);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 20);
            this.label11.Text = "Betreffkennung:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 350);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 20);
            this.label12.Text = "Sortierung:";
            // 
            // druckername
            // 
            this.druckername.Location = new System.Drawing.Point(170, 12);
            this.druckername.Name = "druckername";
            this.druckername.Size = new System.Drawing.Size(300, 20);
            this.druckername.TabIndex = 0;
            // 
            // steuerpfad
            // 
            this.steuerpfad.Location = new System.Drawing.Point(170, 38);
            this.steuerpfad.Name = "steuerpfad";
            this.steuerpfad.Size = new System.Drawing.Size(300, 20);
            this.steuerpfad.TabIndex = 1;
            // 
            // bridgepfad
            // 
            this.bridgepfad.Location = new System.Drawing.Point(170, 64);
            this.bridgepfad.Name = "bridgepfad";
            this.bridgepfad.Size = new System.Drawing.Size(300, 20);
            this.bridgepfad.TabIndex = 2;
            // 
            // hierarchiepfad
            // 
            this.hierarchiepfad.Location = new System.Drawing.Point(170, 90);
            this.hierarchiepfad.Name = "hierarchiepfad";
            this.hierarchiepfad.Size = new System.Drawing.Size(300, 20);
            this.hierarchiepfad.TabIndex = 3;
            // 
            // gruppenname
            // 
            this.gruppenname.Location = new System.Drawing.Point(170, 116);
            this.gruppenname.Name = "gruppenname";
            this.gruppenname.Size = new System.Drawing.Size(300, 20);
            this.gruppenname.TabIndex = 4;
            // 
            // servername
            // 
            this.servername.Location = new System.Drawing.Point(170, 142);
            this.servername.Name = "servername";
            this.servername.Size = new System.Drawing.Size(300, 20);
            this.servername.TabIndex = 5;
            // 
            // datenbankname
            // 
            this.datenbankname.Location = new System.Drawing.Point(170, 168);
            this.datenbankname.Name = "datenbankname";
            this.datenbankname.Size = new System.Drawing.Size(300, 20);
            this.datenbankname.TabIndex = 6;
            // 
            // abteilung
            // 
            this.abteilung.Location = new System.Drawing.Point(170, 194);
            this.abteilung.Name = "abteilung";
            this.abteilung.Size = new System.Drawing.Size(300, 20);
            this.abteilung.TabIndex = 7;
            // 
            // archivempfaenger
            // 
            this.archivempfaenger.Location = new System.Drawing.Point(170, 220);
            this.archivempfaenger.Name = "archivempfaenger";
            this.archivempfaenger.Size = new System.Drawing.Size(300, 20);
            this.archivempfaenger.TabIndex = 8;
            // 
            // betreff
            // 
            this.betreff.Location = new System.Drawing.Point(170, 246);
            this.betreff.Name = "betreff";
            this.betreff.Size = new System.Drawing.Size(300, 20);
            this.betreff.TabIndex = 9;
            // 
            // betreffkennung
            // 
            this.betreffkennung.Location = new System.Drawing.Point(170, 272);
            this.betreffkennung.Name = "betreffkennung";
            this.betreffkennung.Size = new System.Drawing.Size(300, 20);
            this.betreffkennung.TabIndex = 10;
            // 
            // benachrichtigung
            // 
            this.benachrichtigung.Location = new System.Drawing.Point(170, 300);
            this.benachrichtigung.Name = "benachrichtigung";
            this.benachrichtigung.Size = new System.Drawing.Size(300, 20);
            this.benachrichtigung.TabIndex = 11;
            this.benachrichtigung.Text = "E-Mail-Benachrichtigung";
            // 
            // dialogzeigen
            // 
            this.dialogzeigen.Location = new System.Drawing.Point(170, 324);
            this.dialogzeigen.Name = "dialogzeigen";
            this.dialogzeigen.Size = new System.Drawing.Size(300, 20);
            this.dialogzeigen.TabIndex = 12;
            this.dialogzeigen.Text = "Dialog anzeigen";
            // 
            // sortLieferantennummer
            // 
            this.sortLieferantennummer.Location = new System.Drawing.Point(170, 350);
            this.sortLieferantennummer.Name = "sortLieferantennummer";
            this.sortLieferantennummer.Size = new System.Drawing.Size(175, 20);
            this.sortLieferantennummer.TabIndex = 13;
            this.sortLieferantennummer.Text = "nach Lieferantennummer";
            // 
            // sortName
            // 
            this.sortName.Location = new System.Drawing.Point(350, 350);
            this.sortName.Name = "sortName";
            this.sortName.Size = new System.Drawing.Size(120, 20);
            this.sortName.TabIndex = 14;
            this.sortName.Text = "nach Name";
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(296, 385);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(84, 25);
            this.ok.TabIndex = 15;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.OnOK);
            // 
            // abbrechen
            // 
            this.abbrechen.Location = new System.Drawing.Point(386, 385);
            this.abbrechen.Name = "abbrechen";
            this.abbrechen.Size = new System.Drawing.Size(84, 25);
            this.abbrechen.TabIndex = 16;
            this.abbrechen.Text = "Abbrechen";
            this.abbrechen.UseVisualStyleBackColor = true;
            this.abbrechen.Click += new System.EventHandler(this.OnAbbruch);
            // 
            // SetupForm
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.abbrechen;
            this.ClientSize = new System.Drawing.Size(484, 422);
            this.Controls.Add(this.abbrechen);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.sortName);
            this.Controls.Add(this.sortLieferantennummer);
            this.Controls.Add(this.dialogzeigen);
            this.Controls.Add(this.benachrichtigung);
            this.Controls.Add(this.betreffkennung);
            this.Controls.Add(this.betreff);
            this.Controls.Add(this.archivempfaenger);
            this.Controls.Add(this.abteilung);
            this.Controls.Add(this.datenbankname);
            this.Controls.Add(this.servername);
            this.Controls.Add(this.gruppenname);
            this.Controls.Add(this.hierarchiepfad);
            this.Controls.Add(this.bridgepfad);
            this.Controls.Add(this.steuerpfad);
            this.Controls.Add(this.druckername);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox druckername;
        private System.Windows.Forms.TextBox steuerpfad;
        private System.Windows.Forms.TextBox bridgepfad;
        private System.Windows.Forms.TextBox hierarchiepfad;
        private System.Windows.Forms.TextBox gruppenname;
        private System.Windows.Forms.TextBox servername;
        private System.Windows.Forms.TextBox datenbankname;
        private System.Windows.Forms.TextBox abteilung;
        private System.Windows.Forms.TextBox archivempfaenger;
        private System.Windows.Forms.TextBox betreff;
        private System.Windows.Forms.TextBox betreffkennung;
        private System.Windows.Forms.CheckBox benachrichtigung;
        private System.Windows.Forms.CheckBox dialogzeigen;
        private System.Windows.Forms.RadioButton sortLieferantennummer;
        private System.Windows.Forms.RadioButton sortName;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button abbrechen;
    }
}
