/*
 * Shows a machine code derived from the disk serial and checks a pasted licence code against it.
 * The constructor runs Bootstrapper.Initialize, loads the RSA public key XML from the string
 * table, builds the controls and then fills the machine code box, so the controls must exist
 * before ShowMachineCode runs. On click, the licence text is DES-decrypted to a Base64 RSA
 * signature and verified over the disk serial bytes. A valid licence is re-encrypted into an app
 * setting, another process is started and the application exits. ActivationStatus, set from
 * outside, only changes the display when it equals 7.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Bootstrap;
using CCWin;
using ConfigEditor;
using Crypto;
using HardwareIdentity;
using StringTable;

namespace LicenseActivation
{
	internal class ActivationForm : CCWin.CCSkinMain
	{
		private Button activateButton;

		/// <summary>
		/// The DES IV of the machine code and of the stored licence; ConfigCryptoHelper.TFXQsmJBQc reads the licence back with it.
		/// </summary>
		internal static object desKey = new byte[] { 0x09, 0x1D, 0x81, 0x0C, 0x99, 0x73, 0xD7, 0x62 };

		/// <summary>
		/// Backing field of ActivationStatus; only the value 7 is acted on, in
		/// ActivationForm_Shown.
		/// </summary>
		private int activationStatus;

		private Label machineCodeLabel;

		private Label licenseCodeLabel;

		private Label statusLabel;

		private PictureBox activatedPictureBox;

		private RSACryptoServiceProvider rsa;

		private string publicKeyXml;

		private TextBox licenseCodeTextBox;

		private TextBox machineCodeTextBox;

		public ActivationForm()
		{
			Bootstrapper.Initialize();
			publicKeyXml = ColumnNameLookup.GetString(1604);
			InitializeComponent();
			ShowMachineCode();
		}

		public int ActivationStatus
		{
			get { return activationStatus; }
			set { activationStatus = value; }
		}

		private void activateButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Any failure here or below, such as bad DES input, non-Base64 text or a key
				// error, falls to the catch and shows an error message instead of throwing.
				string license = (string)DesCipher.DecryptDes(licenseCodeTextBox.Text.Trim(), ColumnNameLookup.GetString(5836), desKey);
				byte[] signature = Convert.FromBase64String(license);
				// Encoding.Default ties the verified bytes to the system's ANSI code page, so the
				// signature only matches if the serial was signed under the same encoding.
				byte[] machineData = Encoding.Default.GetBytes((string)HardwareIdentifier.GetDiskSerial());
				rsa = new RSACryptoServiceProvider(1024);
				rsa.FromXmlString(publicKeyXml);
				bool valid = rsa.VerifyData(machineData, ColumnNameLookup.GetString(2142), signature);
				// An invalid signature shows a message and returns with the form still open and
				// nothing saved.
				if (!valid)
				{
					MessageBox.Show(ColumnNameLookup.GetString(5922), ColumnNameLookup.GetString(5946), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// The licence is stored in its decrypted Base64 form, re-encrypted with the same
				// string-table key and desKey that ShowMachineCode uses.
				ConfigXmlUpdater.UpdateAppSetting(ColumnNameLookup.GetString(2094), DesCipher.EncryptDes(license, ColumnNameLookup.GetString(2122), desKey));
				MessageBox.Show(ColumnNameLookup.GetString(5856), ColumnNameLookup.GetString(5870), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				DialogResult = DialogResult.OK;
				Process process = new Process();
				process.StartInfo.FileName = ColumnNameLookup.GetString(5882);
				process.Start();
				Application.Exit();
			}
			catch
			{
				MessageBox.Show(ColumnNameLookup.GetString(5958), ColumnNameLookup.GetString(5946), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void ActivationForm_Shown(object sender, EventArgs e)
		{
			// Any other status leaves the red status text and the editable licence box set up by
			// InitializeComponent.
			if (ActivationStatus != 7)
			{
				return;
			}
			statusLabel.ForeColor = Color.Green;
			statusLabel.Text = ColumnNameLookup.GetString(5980);
			licenseCodeTextBox.Enabled = false;
			activatedPictureBox.Visible = true;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
			machineCodeLabel = new Label();
			machineCodeTextBox = new TextBox();
			licenseCodeLabel = new Label();
			licenseCodeTextBox = new TextBox();
			activateButton = new Button();
			statusLabel = new Label();
			activatedPictureBox = new PictureBox();
			((ISupportInitialize)activatedPictureBox).BeginInit();
			SuspendLayout();
			machineCodeLabel.AutoSize = true;
			machineCodeLabel.Location = new Point(33, 58);
			machineCodeLabel.Name = ColumnNameLookup.GetString(6000);
			machineCodeLabel.Size = new Size(53, 12);
			machineCodeLabel.TabIndex = 0;
			machineCodeLabel.Text = ColumnNameLookup.GetString(6016);
			machineCodeTextBox.Location = new Point(92, 55);
			machineCodeTextBox.Multiline = true;
			machineCodeTextBox.Name = ColumnNameLookup.GetString(6028);
			machineCodeTextBox.ReadOnly = true;
			machineCodeTextBox.Size = new Size(352, 64);
			machineCodeTextBox.TabIndex = 1;
			licenseCodeLabel.AutoSize = true;
			licenseCodeLabel.Location = new Point(33, 139);
			licenseCodeLabel.Name = ColumnNameLookup.GetString(6060);
			licenseCodeLabel.Size = new Size(53, 12);
			licenseCodeLabel.TabIndex = 2;
			licenseCodeLabel.Text = ColumnNameLookup.GetString(6076);
			licenseCodeTextBox.Location = new Point(92, 136);
			licenseCodeTextBox.Multiline = true;
			licenseCodeTextBox.Name = ColumnNameLookup.GetString(6088);
			licenseCodeTextBox.Size = new Size(352, 126);
			licenseCodeTextBox.TabIndex = 3;
			activateButton.Location = new Point(349, 306);
			activateButton.Name = ColumnNameLookup.GetString(6112);
			activateButton.Size = new Size(95, 41);
			activateButton.TabIndex = 4;
			activateButton.Text = ColumnNameLookup.GetString(6138);
			activateButton.UseVisualStyleBackColor = true;
			activateButton.Click += new EventHandler(activateButton_Click);
			statusLabel.AutoSize = true;
			statusLabel.ForeColor = Color.Red;
			statusLabel.Location = new Point(33, 335);
			statusLabel.Name = ColumnNameLookup.GetString(6150);
			statusLabel.Size = new Size(41, 12);
			statusLabel.TabIndex = 5;
			statusLabel.Text = ColumnNameLookup.GetString(6188);
			activatedPictureBox.Location = new Point(260, 287);
			activatedPictureBox.Name = ColumnNameLookup.GetString(6198);
			activatedPictureBox.Size = new Size(60, 60);
			activatedPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			activatedPictureBox.TabIndex = 7;
			activatedPictureBox.TabStop = false;
			activatedPictureBox.Visible = false;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(483, 369);
			Controls.Add(activatedPictureBox);
			Controls.Add(statusLabel);
			Controls.Add(activateButton);
			Controls.Add(licenseCodeTextBox);
			Controls.Add(licenseCodeLabel);
			Controls.Add(machineCodeTextBox);
			Controls.Add(machineCodeLabel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject(ColumnNameLookup.GetString(6232));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ColumnNameLookup.GetString(6256);
			StartPosition = FormStartPosition.CenterScreen;
			Text = ColumnNameLookup.GetString(6282);
			Load += new EventHandler(ActivationForm_Load);
			Shown += new EventHandler(ActivationForm_Shown);
			((ISupportInitialize)activatedPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void ShowMachineCode()
		{
			machineCodeTextBox.Text = (string)DesCipher.EncryptDes(HardwareIdentifier.GetDiskSerial(), ColumnNameLookup.GetString(2122), desKey);
		}

		private void ActivationForm_Load(object sender, EventArgs e)
		{
		}
	}
}
