/*
 * A dialog that lists the installed printers, preselects one, and on OK saves the chosen name to
 * the application's config. The constructor builds the controls and then fills the list.
 * LoadPrinters reads a flag setting to decide between the saved printer name and the system
 * default. OkButton_Click writes both the flag and the name back through ConfigXmlUpdater.
 */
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
            this.InitializeComponent();
            // This must follow InitializeComponent, because LoadPrinters adds items to
            // printerComboBox, which is null until then.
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
            // With nothing selected, OK still closes with DialogResult.OK but writes no settings.
            if ((this.printerComboBox.SelectedItem != null) && (this.printerComboBox.SelectedItem.ToString() != ""))
            {
                // Stores the same flag value that LoadPrinters compares against, so the next load
                // preselects the name saved on the following line.
                ConfigEditor.ConfigXmlUpdater.UpdateAppSetting(ResourceText.StringTable.zeRtRU3Y2L(8018), ResourceText.StringTable.zeRtRU3Y2L(5592));
                ConfigEditor.ConfigXmlUpdater.UpdateAppSetting(ResourceText.StringTable.zeRtRU3Y2L(8048), this.printerComboBox.SelectedItem.ToString());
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
            this.printerComboBox.Location = new Point(25, 63);
            this.printerComboBox.Name = ResourceText.StringTable.zeRtRU3Y2L(8072);
            this.printerComboBox.Size = new Size(244, 20);
            this.printerComboBox.TabIndex = 0;
            this.promptLabel.AutoSize = true;
            this.promptLabel.Location = new Point(23, 35);
            this.promptLabel.Name = ResourceText.StringTable.zeRtRU3Y2L(6000);
            this.promptLabel.Size = new Size(101, 12);
            this.promptLabel.TabIndex = 1;
            this.promptLabel.Text = ResourceText.StringTable.zeRtRU3Y2L(8098);
            this.warningLabel.AutoSize = true;
            this.warningLabel.ForeColor = Color.Red;
            this.warningLabel.Location = new Point(19, 115);
            this.warningLabel.Name = ResourceText.StringTable.zeRtRU3Y2L(6060);
            this.warningLabel.Size = new Size(257, 12);
            this.warningLabel.TabIndex = 2;
            this.warningLabel.Text = ResourceText.StringTable.zeRtRU3Y2L(8118);
            this.okButton.Location = new Point(99, 161);
            this.okButton.Name = ResourceText.StringTable.zeRtRU3Y2L(7450);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = ResourceText.StringTable.zeRtRU3Y2L(7464);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton.Location = new Point(189, 161);
            this.cancelButton.Name = ResourceText.StringTable.zeRtRU3Y2L(7474);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = ResourceText.StringTable.zeRtRU3Y2L(7496);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(292, 207);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.warningLabel);
            base.Controls.Add(this.promptLabel);
            base.Controls.Add(this.printerComboBox);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject(ResourceText.StringTable.zeRtRU3Y2L(6232));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = ResourceText.StringTable.zeRtRU3Y2L(8164);
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResourceText.StringTable.zeRtRU3Y2L(8202);
            base.Load += new EventHandler(this.PrinterSetupForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPrinters()
        {
            string configured = ConfigurationManager.AppSettings[ResourceText.StringTable.zeRtRU3Y2L(8018)];
            string printerName = "";
            // Any other value, including a missing setting (null), falls back to the default
            // printer reported by a new PrintDocument.
            if (configured == ResourceText.StringTable.zeRtRU3Y2L(5592))
            {
                printerName = ConfigurationManager.AppSettings[ResourceText.StringTable.zeRtRU3Y2L(8048)];
            }
            else
            {
                PrintDocument document = new PrintDocument();
                printerName = document.PrinterSettings.PrinterName;
            }
            foreach (string current in PrinterSettings.InstalledPrinters)
            {
                this.printerComboBox.Items.Add(current);
                // If no installed printer matches printerName, SelectedIndex stays -1 and the list
                // opens with nothing selected.
                if (current == printerName)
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
