namespace PrinterSetup
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using CCWin;

    internal partial class PrinterSetupForm : CCSkinMain
    {
        private Button cancelButton;
        private Button okButton;
        private ComboBox printerComboBox;
        private Label captionLabel;
        private Label promptLabel;
        private Label warningLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrinterSetupForm()
        {
            // Controls must exist before LoadPrinters fills the combo box.
            this.InitializeComponent();
            this.LoadPrinters();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            // With no selection or an empty name, neither setting is written, yet the dialog still
            // closes with OK.
            if ((this.printerComboBox.SelectedItem != null) && (this.printerComboBox.SelectedItem.ToString() != ""))
            {
                // The flag is written before the name; LoadPrinters reads the name only when this
                // flag matches.
                ConfigEditor.ConfigXmlUpdater.UpdateAppSetting(ResourceText.StringTable.zeRtRU3Y2L(0x1f52), ResourceText.StringTable.zeRtRU3Y2L(0x15d8));
                ConfigEditor.ConfigXmlUpdater.UpdateAppSetting(ResourceText.StringTable.zeRtRU3Y2L(0x1f70), this.printerComboBox.SelectedItem.ToString());
            }
            base.DialogResult = DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PrinterSetupForm));
            this.printerComboBox = new ComboBox();
            this.promptLabel = new Label();
            this.warningLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            base.SuspendLayout();
            this.printerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printerComboBox.FormattingEnabled = true;
            this.printerComboBox.Location = new Point(0x19, 0x3f);
            this.printerComboBox.Name = ResourceText.StringTable.zeRtRU3Y2L(0x1f88);
            this.printerComboBox.Size = new Size(0xf4, 20);
            this.printerComboBox.TabIndex = 0;
            this.promptLabel.AutoSize = true;
            this.promptLabel.Location = new Point(0x17, 0x23);
            this.promptLabel.Name = ResourceText.StringTable.zeRtRU3Y2L(0x1770);
            this.promptLabel.Size = new Size(0x65, 12);
            this.promptLabel.TabIndex = 1;
            this.promptLabel.Text = ResourceText.StringTable.zeRtRU3Y2L(0x1fa2);
            this.warningLabel.AutoSize = true;
            this.warningLabel.ForeColor = Color.Red;
            this.warningLabel.Location = new Point(0x13, 0x73);
            this.warningLabel.Name = ResourceText.StringTable.zeRtRU3Y2L(0x17ac);
            this.warningLabel.Size = new Size(0x101, 12);
            this.warningLabel.TabIndex = 2;
            this.warningLabel.Text = ResourceText.StringTable.zeRtRU3Y2L(0x1fb6);
            this.okButton.Location = new Point(0x63, 0xa1);
            this.okButton.Name = ResourceText.StringTable.zeRtRU3Y2L(0x1d1a);
            this.okButton.Size = new Size(0x4b, 0x17);
            this.okButton.TabIndex = 3;
            this.okButton.Text = ResourceText.StringTable.zeRtRU3Y2L(0x1d28);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton.Location = new Point(0xbd, 0xa1);
            this.cancelButton.Name = ResourceText.StringTable.zeRtRU3Y2L(0x1d32);
            this.cancelButton.Size = new Size(0x4b, 0x17);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = ResourceText.StringTable.zeRtRU3Y2L(0x1d48);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x124, 0xcf);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.warningLabel);
            base.Controls.Add(this.promptLabel);
            base.Controls.Add(this.printerComboBox);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject(ResourceText.StringTable.zeRtRU3Y2L(0x1858));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = ResourceText.StringTable.zeRtRU3Y2L(0x1fe4);
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResourceText.StringTable.zeRtRU3Y2L(0x200a);
            base.Load += new EventHandler(this.PrinterSetupForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPrinters()
        {
            string configured = ConfigurationManager.AppSettings[ResourceText.StringTable.zeRtRU3Y2L(0x1f52)];
            string str = "";
            // The saved printer name is used only when the flag setting equals the same value the
            // OK handler writes; otherwise the system default printer is preselected.
            bool flag = configured == ResourceText.StringTable.zeRtRU3Y2L(0x15d8);
            if (flag)
            {
                str = ConfigurationManager.AppSettings[ResourceText.StringTable.zeRtRU3Y2L(0x1f70)];
            }
            else
            {
                PrintDocument document = new PrintDocument();
                str = document.PrinterSettings.PrinterName;
            }
            // If the preferred name matches no installed printer, or the setting is absent,
            // nothing is selected and SelectedItem stays null.
            foreach (string current in PrinterSettings.InstalledPrinters)
            {
                this.printerComboBox.Items.Add(current);
                if (current == str)
                {
                    this.printerComboBox.SelectedIndex = this.printerComboBox.Items.IndexOf(current);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrinterSetupForm_Load(object sender, EventArgs e)
        {
        }
    }
}
