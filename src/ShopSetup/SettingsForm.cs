/*
 * Edits the single settings record with id 1. InitData loads that record into the text boxes, the
 * print-count spinner and the two checkboxes, and any later edit sets isChanged. SaveSettings
 * copies every control back into a new Setting with id 1 and passes it to the repository's Update.
 * The OK button saves and then sets the dialog result, and Cancel sets it without saving. When the
 * user closes the form after an edit, a Yes/No prompt defaults to No and saves only on Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin;
using Eldano.Model;

namespace ShopSetup
{
	internal class SettingsForm : CCSkinMain
	{
		public SettingsForm()
		{
			this.InitializeComponent();
			// InitData must run after InitializeComponent because LoadSetting writes into the
			// controls created there.
			this.InitData();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.SaveSettings();
			base.DialogResult = DialogResult.OK;
		}

		private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The prompt appears only when an edit happened and the close came from the user; any
			// other close reason returns without saving.
			if (!this.isChanged || e.CloseReason != CloseReason.UserClosing)
			{
				return;
			}
			if (MessageBox.Show("保存设置后会清空程序缓存数据，\r\n清空后将重新加载数据,是否保存？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.SaveSettings();
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SettingsForm));
			this.lblShopName = new Label();
			this.txtShopName = new TextBox();
			this.lblCashier = new Label();
			this.txtCashier = new TextBox();
			this.lblAddress = new Label();
			this.txtAddress = new TextBox();
			this.lblTel = new Label();
			this.txtTel = new TextBox();
			this.lblReserve1 = new Label();
			this.txtReserve1 = new TextBox();
			this.lblReserve2 = new Label();
			this.txtReserve2 = new TextBox();
			this.lblReserve3 = new Label();
			this.txtReserve3 = new TextBox();
			this.lblPrintNum = new Label();
			this.numPrintNum = new NumericUpDown();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.lblTip = new Label();
			this.chkClearList = new CheckBox();
			this.chkPrintSmallTotal = new CheckBox();
			((ISupportInitialize)this.numPrintNum).BeginInit();
			base.SuspendLayout();
			this.lblShopName.AutoSize = true;
			this.lblShopName.Location = new Point(53, 25);
			this.lblShopName.Name = "店铺名称";
			this.lblShopName.Size = new Size(41, 12);
			this.lblShopName.TabIndex = 0;
			this.lblShopName.Text = "店铺名称";
			this.txtShopName.Location = new Point(100, 22);
			this.txtShopName.Name = "cashier";
			this.txtShopName.Size = new Size(276, 21);
			this.txtShopName.TabIndex = 1;
			this.txtShopName.TextChanged += this.txtShopName_TextChanged;
			this.lblCashier.AutoSize = true;
			this.lblCashier.Location = new Point(41, 58);
			this.lblCashier.Name = "店铺名称";
			this.lblCashier.Size = new Size(53, 12);
			this.lblCashier.TabIndex = 2;
			this.lblCashier.Text = "收银员";
			this.txtCashier.Location = new Point(100, 54);
			this.txtCashier.Name = "shopName";
			this.txtCashier.Size = new Size(116, 21);
			this.txtCashier.TabIndex = 3;
			this.txtCashier.TextChanged += this.txtCashier_TextChanged;
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new Point(53, 91);
			this.lblAddress.Name = "店铺地址";
			this.lblAddress.Size = new Size(41, 12);
			this.lblAddress.TabIndex = 4;
			this.lblAddress.Text = "店铺地址";
			this.txtAddress.Location = new Point(100, 86);
			this.txtAddress.Name = "address";
			this.txtAddress.Size = new Size(276, 21);
			this.txtAddress.TabIndex = 5;
			this.txtAddress.TextChanged += this.txtAddress_TextChanged;
			this.lblTel.AutoSize = true;
			this.lblTel.Location = new Point(53, 122);
			this.lblTel.Name = "labelTel";
			this.lblTel.Size = new Size(41, 12);
			this.lblTel.TabIndex = 6;
			this.lblTel.Text = "电话";
			this.txtTel.Location = new Point(100, 118);
			this.txtTel.Name = "tel";
			this.txtTel.Size = new Size(116, 21);
			this.txtTel.TabIndex = 7;
			this.txtTel.TextChanged += this.txtTel_TextChanged;
			this.lblReserve1.AutoSize = true;
			this.lblReserve1.Location = new Point(47, 154);
			this.lblReserve1.Name = "提示语";
			this.lblReserve1.Size = new Size(47, 12);
			this.lblReserve1.TabIndex = 8;
			this.lblReserve1.Text = "提示语";
			this.txtReserve1.Location = new Point(100, 150);
			this.txtReserve1.Name = "prompt";
			this.txtReserve1.Size = new Size(276, 21);
			this.txtReserve1.TabIndex = 9;
			this.txtReserve1.TextChanged += this.txtReserve1_TextChanged;
			this.lblReserve2.AutoSize = true;
			this.lblReserve2.Location = new Point(47, 185);
			this.lblReserve2.Name = "备用项";
			this.lblReserve2.Size = new Size(47, 12);
			this.lblReserve2.TabIndex = 10;
			this.lblReserve2.Text = "备用项";
			this.txtReserve2.Location = new Point(100, 182);
			this.txtReserve2.Name = "reserve1";
			this.txtReserve2.Size = new Size(276, 21);
			this.txtReserve2.TabIndex = 11;
			this.txtReserve2.TextChanged += this.txtReserve2_TextChanged;
			this.lblReserve3.AutoSize = true;
			this.lblReserve3.Location = new Point(47, 217);
			this.lblReserve3.Name = "labelReserve3";
			this.lblReserve3.Size = new Size(47, 12);
			this.lblReserve3.TabIndex = 12;
			this.lblReserve3.Text = "备用项";
			this.txtReserve3.Location = new Point(100, 214);
			this.txtReserve3.Name = "reserve2";
			this.txtReserve3.Size = new Size(276, 21);
			this.txtReserve3.TabIndex = 13;
			this.txtReserve3.TextChanged += this.txtReserve3_TextChanged;
			this.lblPrintNum.AutoSize = true;
			this.lblPrintNum.Location = new Point(29, 250);
			this.lblPrintNum.Name = "labelPrintNum";
			this.lblPrintNum.Size = new Size(65, 12);
			this.lblPrintNum.TabIndex = 14;
			this.lblPrintNum.Text = "打印份数";
			this.numPrintNum.Location = new Point(100, 246);
			this.numPrintNum.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
			this.numPrintNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPrintNum.Name = "printNum";
			this.numPrintNum.Size = new Size(44, 21);
			this.numPrintNum.TabIndex = 15;
			this.numPrintNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPrintNum.ValueChanged += this.numPrintNum_ValueChanged;
			this.btnOk.Location = new Point(247, 329);
			this.btnOk.Name = "保存";
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 16;
			this.btnOk.Text = "确定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += this.btnOk_Click;
			this.btnCancel.Location = new Point(328, 329);
			this.btnCancel.Name = "cancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += this.btnCancel_Click;
			this.lblTip.AutoSize = true;
			this.lblTip.ForeColor = Color.LightCoral;
			this.lblTip.Location = new Point(20, 334);
			this.lblTip.Name = "label12";
			this.lblTip.Size = new Size(209, 12);
			this.lblTip.TabIndex = 18;
			this.lblTip.Text = "提示语、备用项 为小票最下方展示的文字";
			this.chkClearList.AutoSize = true;
			this.chkClearList.Location = new Point(31, 287);
			this.chkClearList.Name = "可打窗口周期统计";
			this.chkClearList.Size = new Size(132, 16);
			this.chkClearList.TabIndex = 19;
			this.chkClearList.Text = "可打窗口周期统计";
			this.chkClearList.UseVisualStyleBackColor = true;
			this.chkClearList.CheckedChanged += this.chkClearList_CheckedChanged;
			this.chkPrintSmallTotal.AutoSize = true;
			this.chkPrintSmallTotal.Location = new Point(169, 287);
			this.chkPrintSmallTotal.Name = "打印口令小票";
			this.chkPrintSmallTotal.Size = new Size(72, 16);
			this.chkPrintSmallTotal.TabIndex = 20;
			this.chkPrintSmallTotal.Text = "打印口令小票";
			this.chkPrintSmallTotal.UseVisualStyleBackColor = true;
			this.chkPrintSmallTotal.Visible = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(424, 368);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.chkPrintSmallTotal);
			base.Controls.Add(this.lblTip);
			base.Controls.Add(this.chkClearList);
			base.Controls.Add(this.numPrintNum);
			base.Controls.Add(this.lblPrintNum);
			base.Controls.Add(this.txtReserve3);
			base.Controls.Add(this.lblReserve3);
			base.Controls.Add(this.txtReserve2);
			base.Controls.Add(this.lblReserve2);
			base.Controls.Add(this.txtReserve1);
			base.Controls.Add(this.lblReserve1);
			base.Controls.Add(this.txtTel);
			base.Controls.Add(this.lblTel);
			base.Controls.Add(this.txtAddress);
			base.Controls.Add(this.lblAddress);
			base.Controls.Add(this.txtCashier);
			base.Controls.Add(this.lblCashier);
			base.Controls.Add(this.txtShopName);
			base.Controls.Add(this.lblShopName);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SettingsForm";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "设置";
			base.FormClosing += this.SettingsForm_FormClosing;
			((ISupportInitialize)this.numPrintNum).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void InitData()
		{
			this.settingRepository = new SettingsDataAccess.SettingRepository();
			this.LoadSetting();
			// Reset after loading because filling the controls in LoadSetting fires their
			// TextChanged and ValueChanged handlers, which would otherwise mark an untouched form
			// as changed.
			this.isChanged = false;
		}

		private void LoadSetting()
		{
			// Id 1 is the only record read here, and SaveSettings writes back to the same id.
			Setting setting = this.settingRepository.GetById(1);
			this.txtShopName.Text = setting.strShopName;
			this.txtCashier.Text = setting.strCashier;
			this.txtAddress.Text = setting.strAddress;
			this.txtTel.Text = setting.strTel;
			this.txtReserve1.Text = setting.strReserve1;
			this.txtReserve2.Text = setting.strReserve2;
			this.txtReserve3.Text = setting.strReserve3;
			// intPrintNum must hold a value inside the spinner's 1 to 3 range; NumericUpDown
			// throws for anything outside it, so a stored 5 fails here.
			this.numPrintNum.Value = (decimal)setting.intPrintNum.Value;
			// Only a stored 1 checks the box: null gives a default of 0, so null, 0 or 2 all leave
			// it unchecked.
			if (setting.intClearList.GetValueOrDefault() != 1 || !setting.intClearList.HasValue)
			{
				this.chkClearList.Checked = false;
			}
			else
			{
				this.chkClearList.Checked = true;
			}
			// The hidden checkbox follows the same rule, so its stored state is written back
			// unchanged on save even though the user cannot toggle it.
			if (setting.intPrintSmallTotal.GetValueOrDefault() != 1 || !setting.intPrintSmallTotal.HasValue)
			{
				this.chkPrintSmallTotal.Checked = false;
			}
			else
			{
				this.chkPrintSmallTotal.Checked = true;
			}
		}

		private void SaveSettings()
		{
			// A fresh Setting is filled, so Update receives exactly the current control values,
			// with each checkbox stored as 0 or 1.
			Setting setting = new Setting();
			if (!this.chkClearList.Checked)
			{
				setting.intClearList = new int?(0);
			}
			else
			{
				setting.intClearList = new int?(1);
			}
			if (this.chkPrintSmallTotal.Checked)
			{
				setting.intPrintSmallTotal = new int?(1);
			}
			else
			{
				setting.intPrintSmallTotal = new int?(0);
			}
			setting.strShopName = this.txtShopName.Text;
			setting.strCashier = this.txtCashier.Text;
			setting.strAddress = this.txtAddress.Text;
			setting.strTel = this.txtTel.Text;
			setting.strReserve1 = this.txtReserve1.Text;
			setting.strReserve2 = this.txtReserve2.Text;
			setting.strReserve3 = this.txtReserve3.Text;
			// The spinner has no decimal places and a 1 to 3 range, so casting its decimal Value
			// to int loses nothing.
			setting.intPrintNum = new int?((int)this.numPrintNum.Value);
			setting.settingID = 1;
			this.settingRepository.Update(setting);
		}

		private void chkClearList_CheckedChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void numPrintNum_ValueChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtAddress_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtCashier_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtReserve1_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtReserve2_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtReserve3_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtShopName_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		private void txtTel_TextChanged(object sender, EventArgs e)
		{
			this.isChanged = true;
		}

		/// <summary>
		/// Every edit handler sets this flag, and only InitData clears it; SaveSettings leaves it
		/// set.
		/// </summary>
		private bool isChanged = false;

		private Button btnCancel = null;

		private Button btnOk = null;

		private CheckBox chkClearList = null;

		private CheckBox chkPrintSmallTotal = null;

		private SettingsDataAccess.SettingRepository settingRepository = null;

		private Label lblShopName = null;

		private Label lblAddress = null;

		private Label lblTel = null;

		private Label lblReserve1 = null;

		private Label lblReserve2 = null;

		private Label lblReserve3 = null;

		private Label lblPrintNum = null;

		private Label lblTip = null;

		private NumericUpDown numPrintNum = null;

		private Label lblCashier = null;

		private TextBox txtAddress = null;

		private TextBox txtCashier = null;

		private TextBox txtReserve1 = null;

		private TextBox txtReserve2 = null;

		private TextBox txtReserve3 = null;

		private TextBox txtShopName = null;

		private TextBox txtTel = null;
	}
}
