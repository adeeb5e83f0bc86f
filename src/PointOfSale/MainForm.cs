/*
 * Runs the cashier window of a point-of-sale program: a grid of goods, quantity and price rows, a
 * totals panel, and receipt printing. The constructor builds the controls, then creates the
 * setting and goods repositories and the printer driver, and binds the goods list into the grid's
 * first column. When a cell is edited, handlers fill in a default quantity and the stored price
 * for picked goods, and reset numbers that do not parse. Checkout recomputes the totals into
 * shared fields, picks a printer from app settings or the system default, and prints
 * setting.intPrintNum copies. It clears the sale only if the printer port opened. The static
 * members below wrap single framework or repository calls behind object-typed parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Bootstrap;
using ConfigAndCryptoHelpers;
using DataAccess;
using LicenseActivation;
using PosPrinter;
using PrinterSetup;
using RecordManagement;
using SettingsDataAccess;
using ShopSetup;
using StringTable;

namespace PointOfSale
{
    internal partial class MainForm : CCWin.CCSkinMain
    {
        /// <summary>
        /// Controls whether PrintReceipts wraps its copies in StartDocument/EndDocument; within
        /// this class only the constructor assigns it, to true.
        /// </summary>
        private bool printEnabled;
        private Button buttonCalculate;
        private Button buttonNewSale;
        private Button buttonCheckout;
        /// <summary>
        /// One driver instance, created in InitializeData; PrintSale opens and closes its port, and
        /// PrintReceipt reads its ReservedFlag values while calling the driver's static output
        /// methods.
        /// </summary>
        private PosPrinterDriver printerDriver;
        private SettingRepository settingRepository;
        private GoodsRepository goodsRepository;
        private DataGridView gridView;
        /// <summary>
        /// Filled by CalculateTotals and read by PrintReceipt for the printed totals, so they are
        /// only current right after a recalculation.
        /// </summary>
        private double totalQuantity;
        private double totalAmount;
        private GroupBox groupBoxSummary;
        /// <summary>
        /// Read once at startup; it is passed to the activation form and decides whether the extra
        /// footer lines are printed on receipts.
        /// </summary>
        private int licenseType;
        private Label labelQuantity;
        private Label labelAmount;
        private Label labelTime;
        private Label labelShopName;
        private Label labelTip;
        private ToolStripMenuItem menuItemLicenseInfo;
        private ToolStripMenuItem menuItemRecords;
        private ToolStripMenuItem menuItemOpenHelp;
        private ToolStripMenuItem menuItemPrinterSetup;
        private ToolStripMenuItem menuItemActivate;
        private ToolStripMenuItem menuItemShopSettings;
        private MenuStrip menuStripMain;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem menuItemAbout;
        private TextBox textBoxTime;
        private TextBox textBoxAmount;
        private TextBox textBoxQuantity;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemLicense;
        /// <summary>
        /// Its Name matches the lookup key 1464 that LoadData uses as DisplayMember and that the
        /// handlers compare against, so a rename must change every use together.
        /// </summary>
        private DataGridViewComboBoxColumn columnGoodsName;
        private DataGridViewTextBoxColumn columnQuantity;
        private DataGridViewTextBoxColumn columnPrice;
        private ToolStripMenuItem menuItemSystem;

        /// <summary>
        /// Order matters: InvokeGuard runs before any control exists. InitializeComponent must come
        /// before InitializeData because LoadData writes to labelShopName and textBoxTime and reads
        /// gridView.Columns[0].
        /// </summary>
        public MainForm()
        {
            InvokeGuard();
            this.printEnabled = true;
            InitializeComponent();
            InitializeData();
        }

        /// <summary>
        /// Recomputes the totals on demand; checkout calls this same handler so the printed totals
        /// match the grid.
        /// </summary>
        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            CalculateTotals();
        }

        private void buttonNewSale_Click(object sender, EventArgs e)
        {
            // Resets the sale by removing all rows and writing the lookup string that serves as
            // the numeric format elsewhere into both summary boxes. The totalQuantity and
            // totalAmount fields are not reset here; the next CalculateTotals rebuilds them.
            ClearRows(gridView.Rows);
            SetText(textBoxAmount, ColumnNameLookup.zeRtRU3Y2L(10090));
            SetText(textBoxQuantity, ColumnNameLookup.zeRtRU3Y2L(10090));
            SetVisible(labelTip, false);
        }

        private void buttonCheckout_Click(object sender, EventArgs e)
        {
            // Totals are refreshed first because PrintReceipt prints totalAmount and totalQuantity
            // from the fields rather than summing the grid again.
            this.buttonCalculate_Click(null, null);
            // The grid keeps its default trailing row for new entries, so a count above 1 means at
            // least one row was added; otherwise a message box is shown and nothing prints.
            if (GetRowCount(gridView.Rows) > 1)
            {
                // The grid and summary are cleared only once the receipt has printed. When the
                // printer port cannot be opened, PrintSale returns false and the sale stays.
                if (PrintSale())
                {
                    this.buttonNewSale_Click(null, null);
                }
                return;
            }
            ShowMessage(ColumnNameLookup.zeRtRU3Y2L(10102), ColumnNameLookup.zeRtRU3Y2L(7238), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Runs each time a cell enters edit mode, and it also shows the hint label. The grid
        /// reuses its editing controls, so each handler is removed before it is added, which keeps
        /// one subscription per control. The quantity and price columns are both text columns and
        /// can share one TextBox, leaving both TextChanged handlers attached. That is why each
        /// handler checks the current cell's column before acting.
        /// </summary>
        private void gridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            SetVisible(labelTip, true);
            string columnName = gridView.CurrentCell.OwningColumn.Name;
            // These names come from the same lookups that named the columns in
            // InitializeComponent: key 1464 is columnGoodsName, 10132 is columnQuantity and 1484
            // is columnPrice.
            if (IsEqual(columnName, ColumnNameLookup.zeRtRU3Y2L(1464)))
            {
                // The cast holds because the goods column is a DataGridViewComboBoxColumn, whose
                // editing control is a ComboBox.
                ComboBox comboBox = (ComboBox)e.Control;
                comboBox.SelectedIndexChanged -= this.GoodsComboBox_SelectedIndexChanged;
                comboBox.SelectedIndexChanged += this.GoodsComboBox_SelectedIndexChanged;
            }
            if (IsEqual(columnName, ColumnNameLookup.zeRtRU3Y2L(10132)))
            {
                TextBox textBox = (TextBox)e.Control;
                textBox.TextChanged -= this.QuantityTextBox_TextChanged;
                textBox.TextChanged += this.QuantityTextBox_TextChanged;
            }
            if (IsEqual(columnName, ColumnNameLookup.zeRtRU3Y2L(1484)))
            {
                TextBox textBox = (TextBox)e.Control;
                textBox.TextChanged -= this.PriceTextBox_TextChanged;
                textBox.TextChanged += this.PriceTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Builds and places every control with layout suspended, then resumes layout at the end.
        /// The column order in the AddRange call matters: LoadData binds goods to Columns[0], which
        /// must stay columnGoodsName. The tip label starts hidden, and the fixed single border
        /// without a maximize box keeps the client area at 889 by 569.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.labelShopName = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.columnGoodsName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxSummary = new System.Windows.Forms.GroupBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.labelAmount = new System.Windows.Forms.Label();
            this.textBoxQuantity = new System.Windows.Forms.TextBox();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.buttonCheckout = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemShopSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPrinterSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicenseInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemActivate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCalculate = new System.Windows.Forms.Button();
            this.buttonNewSale = new System.Windows.Forms.Button();
            this.labelTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.groupBoxSummary.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            this.labelShopName.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelShopName.Location = new System.Drawing.Point(7, 59);
            this.labelShopName.Name = ColumnNameLookup.zeRtRU3Y2L(10162);
            this.labelShopName.Size = new System.Drawing.Size(878, 37);
            this.labelShopName.TabIndex = 0;
            this.labelShopName.Text = ColumnNameLookup.zeRtRU3Y2L(10188);
            this.labelShopName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTime.Location = new System.Drawing.Point(22, 107);
            this.labelTime.Name = ColumnNameLookup.zeRtRU3Y2L(10204);
            this.labelTime.Size = new System.Drawing.Size(51, 20);
            this.labelTime.TabIndex = 1;
            this.labelTime.Text = ColumnNameLookup.zeRtRU3Y2L(10222);
            this.textBoxTime.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxTime.Location = new System.Drawing.Point(69, 106);
            this.textBoxTime.Name = ColumnNameLookup.zeRtRU3Y2L(10232);
            this.textBoxTime.Size = new System.Drawing.Size(198, 26);
            this.textBoxTime.TabIndex = 2;
            alternatingRowsStyle.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10250), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridView.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.gridView.BackgroundColor = System.Drawing.Color.LightGray;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.columnGoodsName, this.columnQuantity, this.columnPrice });
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = defaultCellStyle;
            this.gridView.Location = new System.Drawing.Point(24, 139);
            this.gridView.Name = ColumnNameLookup.zeRtRU3Y2L(10274);
            rowsStyle.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10250), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridView.RowsDefaultCellStyle = rowsStyle;
            this.gridView.RowTemplate.Height = 23;
            this.gridView.Size = new System.Drawing.Size(835, 242);
            this.gridView.TabIndex = 3;
            this.gridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridView_EditingControlShowing);
            this.columnGoodsName.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.columnGoodsName.HeaderText = ColumnNameLookup.zeRtRU3Y2L(10302);
            this.columnGoodsName.Name = ColumnNameLookup.zeRtRU3Y2L(1464);
            this.columnGoodsName.Width = 300;
            this.columnQuantity.HeaderText = ColumnNameLookup.zeRtRU3Y2L(10310);
            this.columnQuantity.Name = ColumnNameLookup.zeRtRU3Y2L(10132);
            this.columnPrice.HeaderText = ColumnNameLookup.zeRtRU3Y2L(10318);
            this.columnPrice.Name = ColumnNameLookup.zeRtRU3Y2L(1484);
            this.groupBoxSummary.Controls.Add(this.textBoxAmount);
            this.groupBoxSummary.Controls.Add(this.labelAmount);
            this.groupBoxSummary.Controls.Add(this.textBoxQuantity);
            this.groupBoxSummary.Controls.Add(this.labelQuantity);
            this.groupBoxSummary.Location = new System.Drawing.Point(24, 388);
            this.groupBoxSummary.Name = ColumnNameLookup.zeRtRU3Y2L(10326);
            this.groupBoxSummary.Size = new System.Drawing.Size(835, 66);
            this.groupBoxSummary.TabIndex = 4;
            this.groupBoxSummary.TabStop = false;
            this.groupBoxSummary.Text = ColumnNameLookup.zeRtRU3Y2L(10348);
            this.textBoxAmount.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10356), 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAmount.ForeColor = System.Drawing.Color.DarkGreen;
            this.textBoxAmount.Location = new System.Drawing.Point(589, 16);
            this.textBoxAmount.Name = ColumnNameLookup.zeRtRU3Y2L(10364);
            this.textBoxAmount.Size = new System.Drawing.Size(240, 41);
            this.textBoxAmount.TabIndex = 3;
            this.textBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.labelAmount.AutoSize = true;
            this.labelAmount.Location = new System.Drawing.Point(518, 30);
            this.labelAmount.Name = ColumnNameLookup.zeRtRU3Y2L(6060);
            this.labelAmount.Size = new System.Drawing.Size(65, 12);
            this.labelAmount.TabIndex = 2;
            this.labelAmount.Text = ColumnNameLookup.zeRtRU3Y2L(10394);
            this.textBoxQuantity.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10356), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxQuantity.Location = new System.Drawing.Point(70, 27);
            this.textBoxQuantity.Name = ColumnNameLookup.zeRtRU3Y2L(10408);
            this.textBoxQuantity.Size = new System.Drawing.Size(156, 21);
            this.textBoxQuantity.TabIndex = 1;
            this.labelQuantity.AutoSize = true;
            this.labelQuantity.Location = new System.Drawing.Point(6, 30);
            this.labelQuantity.Name = ColumnNameLookup.zeRtRU3Y2L(6000);
            this.labelQuantity.Size = new System.Drawing.Size(65, 12);
            this.labelQuantity.TabIndex = 0;
            this.labelQuantity.Text = ColumnNameLookup.zeRtRU3Y2L(10434);
            this.buttonCheckout.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCheckout.Location = new System.Drawing.Point(745, 471);
            this.buttonCheckout.Name = ColumnNameLookup.zeRtRU3Y2L(10448);
            this.buttonCheckout.Size = new System.Drawing.Size(115, 74);
            this.buttonCheckout.TabIndex = 5;
            this.buttonCheckout.Text = ColumnNameLookup.zeRtRU3Y2L(10468);
            this.buttonCheckout.UseVisualStyleBackColor = true;
            this.buttonCheckout.Click += new System.EventHandler(this.buttonCheckout_Click);
            this.menuStripMain.BackColor = System.Drawing.Color.Transparent;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemSystem, this.menuItemLicense, this.menuItemHelp });
            this.menuStripMain.Location = new System.Drawing.Point(4, 28);
            this.menuStripMain.Name = ColumnNameLookup.zeRtRU3Y2L(10480);
            this.menuStripMain.Size = new System.Drawing.Size(881, 25);
            this.menuStripMain.TabIndex = 6;
            this.menuStripMain.Text = ColumnNameLookup.zeRtRU3Y2L(10480);
            this.menuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemShopSettings, this.menuItemRecords, this.menuItemPrinterSetup });
            this.menuItemSystem.Name = ColumnNameLookup.zeRtRU3Y2L(10504);
            this.menuItemSystem.Size = new System.Drawing.Size(68, 21);
            this.menuItemSystem.Text = ColumnNameLookup.zeRtRU3Y2L(10546);
            this.menuItemShopSettings.Name = ColumnNameLookup.zeRtRU3Y2L(10558);
            this.menuItemShopSettings.Size = new System.Drawing.Size(124, 22);
            this.menuItemShopSettings.Text = ColumnNameLookup.zeRtRU3Y2L(8822);
            this.menuItemShopSettings.Click += new System.EventHandler(this.menuItemShopSettings_Click);
            this.menuItemRecords.Name = ColumnNameLookup.zeRtRU3Y2L(10584);
            this.menuItemRecords.Size = new System.Drawing.Size(124, 22);
            this.menuItemRecords.Text = ColumnNameLookup.zeRtRU3Y2L(7880);
            this.menuItemRecords.Click += new System.EventHandler(this.menuItemRecords_Click);
            this.menuItemPrinterSetup.Name = ColumnNameLookup.zeRtRU3Y2L(10618);
            this.menuItemPrinterSetup.Size = new System.Drawing.Size(124, 22);
            this.menuItemPrinterSetup.Text = ColumnNameLookup.zeRtRU3Y2L(8202);
            this.menuItemPrinterSetup.Click += new System.EventHandler(this.menuItemPrinterSetup_Click);
            this.menuItemLicense.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemLicenseInfo, this.menuSeparator, this.menuItemActivate });
            this.menuItemLicense.Name = ColumnNameLookup.zeRtRU3Y2L(10658);
            this.menuItemLicense.Size = new System.Drawing.Size(68, 21);
            this.menuItemLicense.Text = ColumnNameLookup.zeRtRU3Y2L(10700);
            this.menuItemLicenseInfo.Name = ColumnNameLookup.zeRtRU3Y2L(10712);
            this.menuItemLicenseInfo.Size = new System.Drawing.Size(100, 22);
            this.menuItemLicenseInfo.Text = ColumnNameLookup.zeRtRU3Y2L(10730);
            this.menuItemLicenseInfo.Click += new System.EventHandler(this.menuItemLicenseInfo_Click);
            this.menuSeparator.Name = ColumnNameLookup.zeRtRU3Y2L(7680);
            this.menuSeparator.Size = new System.Drawing.Size(97, 6);
            this.menuItemActivate.Name = ColumnNameLookup.zeRtRU3Y2L(10738);
            this.menuItemActivate.Size = new System.Drawing.Size(100, 22);
            this.menuItemActivate.Text = ColumnNameLookup.zeRtRU3Y2L(10766);
            this.menuItemActivate.Click += new System.EventHandler(this.menuItemActivate_Click);
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemOpenHelp, this.menuItemAbout });
            this.menuItemHelp.Name = ColumnNameLookup.zeRtRU3Y2L(10774);
            this.menuItemHelp.Size = new System.Drawing.Size(68, 21);
            this.menuItemHelp.Text = ColumnNameLookup.zeRtRU3Y2L(10820);
            this.menuItemOpenHelp.Name = ColumnNameLookup.zeRtRU3Y2L(10832);
            this.menuItemOpenHelp.Size = new System.Drawing.Size(124, 22);
            this.menuItemOpenHelp.Text = ColumnNameLookup.zeRtRU3Y2L(10852);
            this.menuItemOpenHelp.Click += new System.EventHandler(this.menuItemOpenHelp_Click);
            this.menuItemAbout.Name = ColumnNameLookup.zeRtRU3Y2L(10864);
            this.menuItemAbout.Size = new System.Drawing.Size(124, 22);
            this.menuItemAbout.Text = ColumnNameLookup.zeRtRU3Y2L(10886);
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            this.buttonCalculate.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalculate.Location = new System.Drawing.Point(613, 471);
            this.buttonCalculate.Name = ColumnNameLookup.zeRtRU3Y2L(10898);
            this.buttonCalculate.Size = new System.Drawing.Size(115, 74);
            this.buttonCalculate.TabIndex = 7;
            this.buttonCalculate.Text = ColumnNameLookup.zeRtRU3Y2L(10916);
            this.buttonCalculate.UseVisualStyleBackColor = true;
            this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            this.buttonNewSale.Font = new System.Drawing.Font(ColumnNameLookup.zeRtRU3Y2L(10150), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonNewSale.Location = new System.Drawing.Point(24, 501);
            this.buttonNewSale.Name = ColumnNameLookup.zeRtRU3Y2L(10928);
            this.buttonNewSale.Size = new System.Drawing.Size(75, 23);
            this.buttonNewSale.TabIndex = 9;
            this.buttonNewSale.Text = ColumnNameLookup.zeRtRU3Y2L(10948);
            this.buttonNewSale.UseVisualStyleBackColor = true;
            this.buttonNewSale.Click += new System.EventHandler(this.buttonNewSale_Click);
            this.labelTip.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelTip.Location = new System.Drawing.Point(22, 457);
            this.labelTip.Name = ColumnNameLookup.zeRtRU3Y2L(10960);
            this.labelTip.Size = new System.Drawing.Size(540, 41);
            this.labelTip.TabIndex = 10;
            this.labelTip.Text = ColumnNameLookup.zeRtRU3Y2L(10978);
            this.labelTip.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(889, 569);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.buttonNewSale);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.buttonCheckout);
            this.Controls.Add(this.groupBoxSummary);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.textBoxTime);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelShopName);
            this.Controls.Add(this.menuStripMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ColumnNameLookup.zeRtRU3Y2L(6232))));
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.Name = ColumnNameLookup.zeRtRU3Y2L(11072);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ColumnNameLookup.zeRtRU3Y2L(11090);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.groupBoxSummary.ResumeLayout(false);
            this.groupBoxSummary.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows a fixed lookup text in a plain message box with no caption.
        /// </summary>
        private void menuItemLicenseInfo_Click(object sender, EventArgs e)
        {
            ShowInfoMessage(ColumnNameLookup.zeRtRU3Y2L(11114));
        }

        /// <summary>
        /// Rebinds the goods column and refreshes the shop name and time once the records dialog
        /// closes, whatever its result.
        /// </summary>
        private void menuItemRecords_Click(object sender, EventArgs e)
        {
            using (RecordsForm recordsForm = new RecordsForm())
            {
                recordsForm.StartPosition = FormStartPosition.CenterParent;
                recordsForm.ShowDialog();
                LoadData();
            }
        }

        /// <summary>
        /// Passes a lookup string to Process.Start through OpenUrl; the returned object is
        /// discarded.
        /// </summary>
        private void menuItemOpenHelp_Click(object sender, EventArgs e)
        {
            OpenUrl(ColumnNameLookup.zeRtRU3Y2L(11152));
        }

        /// <summary>
        /// No reload follows this dialog; PrintSale reads the printer settings from the app
        /// configuration on each checkout.
        /// </summary>
        private void menuItemPrinterSetup_Click(object sender, EventArgs e)
        {
            using (PrinterSetupForm printerSetupForm = new PrinterSetupForm())
            {
                printerSetupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Hands the startup license type to the activation form through its ActivationStatus
        /// property. licenseType is not read again after the dialog closes, so the receipt footer
        /// keeps the startup value.
        /// </summary>
        private void menuItemActivate_Click(object sender, EventArgs e)
        {
            using (ActivationForm activationForm = new ActivationForm())
            {
                SetFormMode(activationForm, licenseType);
                activationForm.StartPosition = FormStartPosition.CenterParent;
                activationForm.ShowDialog();
            }
        }

        /// <summary>
        /// Only an OK result triggers LoadData, so a cancelled settings dialog leaves the shop name
        /// and goods list as they were.
        /// </summary>
        private void menuItemShopSettings_Click(object sender, EventArgs e)
        {
            using (SettingsForm settingsForm = new SettingsForm())
            {
                settingsForm.StartPosition = FormStartPosition.CenterParent;
                if (ShowFormDialog(settingsForm) == DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        /// <summary>
        /// The repositories and the driver are created before LoadData because LoadData reads
        /// through settingRepository and goodsRepository. The license type is read only here.
        /// </summary>
        private void InitializeData()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            settingRepository = new SettingRepository();
            goodsRepository = new GoodsRepository();
            printerDriver = new PosPrinterDriver();
            licenseType = GetLicenseType();
            LoadData();
        }

        private void LoadData()
        {
            // Setting row id 1 is the only row read, here and in PrintReceipts; its shop name
            // fills the header label.
            Eldano.Model.Setting setting = (Eldano.Model.Setting)GetSettingRow(settingRepository, 1);
            SetText(labelShopName, GetShopName(setting));
            SetText(textBoxTime, GetNow().ToString());
            // The first table of the goods query becomes the combo column's item source.
            // DisplayMember uses the goods column's own name and ValueMember uses key 1448. A
            // chosen cell therefore holds that member's value, which
            // GoodsComboBox_SelectedIndexChanged parses as an integer id.
            DataSet goods = (DataSet)GetDataSet(goodsRepository);
            DataGridViewComboBoxColumn goodsColumn = (DataGridViewComboBoxColumn)gridView.Columns[0];
            goodsColumn.DataSource = goods.Tables[0];
            goodsColumn.DisplayMember = ColumnNameLookup.zeRtRU3Y2L(1464);
            goodsColumn.ValueMember = ColumnNameLookup.zeRtRU3Y2L(1448);
        }

        /// <summary>
        /// Prints setting.intPrintNum copies of the same receipt, each ending with its own paper
        /// cut, inside one StartDocument/EndDocument pair when printEnabled is true. For example,
        /// intPrintNum 2 prints two identical receipts; 0 or a negative count prints none, but the
        /// document is still started and ended.
        /// </summary>
        private void PrintReceipts()
        {
            Eldano.Model.Setting setting = (Eldano.Model.Setting)GetSettingRow(settingRepository, 1);
            if (printEnabled)
            {
                PosPrinterDriver.StartDocument();
            }
            for (int i = 0; i < setting.intPrintNum; i++)
            {
                PrintReceipt(setting);
            }
            if (printEnabled)
            {
                PosPrinterDriver.EndDocument();
            }
        }

        /// <summary>
        /// Writes one receipt through the driver's static calls on the port that PrintSale opened.
        /// The header holds the shop name, a configured prefix joined to the cashier name, and a
        /// configured line (key 11228) that is printed again after the totals.
        /// </summary>
        private void PrintReceipt(Eldano.Model.Setting setting)
        {
            PosPrinterDriver driver = printerDriver;
            string goodsColumn = ColumnNameLookup.zeRtRU3Y2L(1464);
            string quantityColumn = ColumnNameLookup.zeRtRU3Y2L(10132);
            string priceColumn = ColumnNameLookup.zeRtRU3Y2L(1484);

            PosPrinterDriver.SetMotionUnit(180, 180);
            PosPrinterDriver.SetMode(0);
            PosPrinterDriver.SetRightSpacing(0);
            PosPrinterDriver.SetLineSpacing(40);
            PosPrinterDriver.StandardTextOut(setting.strShopName, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();
            // ConcatStrings uses string.Concat, so a missing app setting, which the indexer
            // returns as null, leaves the cashier name alone on the line.
            PosPrinterDriver.StandardTextOut((string)ConcatStrings(GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(11202)), setting.strCashier), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.StandardTextOut((string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(11228)), 10, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();

            // Rows with an empty goods cell, including the trailing new row, are skipped. The line
            // amount is recomputed as quantity times price: quantity 3 and price 2.5 give 7.5,
            // printed with the shared format string.
            for (int i = 0; i < GetRowCount(gridView.Rows); i++)
            {
                DataGridViewCellCollection cells = gridView.Rows[i].Cells;
                if (cells[goodsColumn].Value == null)
                {
                    continue;
                }
                double amount = ParseDouble(cells[quantityColumn].Value.ToString()) * ParseDouble(cells[priceColumn].Value.ToString());
                // FormattedValue gives the combo's display text instead of the stored id value.
                PosPrinterDriver.StandardTextOut(cells[goodsColumn].FormattedValue.ToString(), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
                // These five calls have no FeedLine between them, so price, a lookup string,
                // quantity, another lookup string and the line amount share one printed line, each
                // with its own second argument.
                PosPrinterDriver.StandardTextOut(cells[priceColumn].Value.ToString(), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.StandardTextOut(ColumnNameLookup.zeRtRU3Y2L(11240), 40, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.StandardTextOut(cells[quantityColumn].Value.ToString(), 60, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.StandardTextOut(ColumnNameLookup.zeRtRU3Y2L(11246), 90, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.StandardTextOut(amount.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)), 110, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }

            // Totals come from the fields set by the last CalculateTotals, not from this loop.
            // Quantity uses a different format lookup (11332) from the amount.
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.StandardTextOut((string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(11252)), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.StandardTextOut(totalAmount.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)), 80, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.StandardTextOut((string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(11294)), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.StandardTextOut(totalQuantity.ToString(ColumnNameLookup.zeRtRU3Y2L(11332)), 80, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.StandardTextOut((string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(11228)), 10, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();

            // Each optional footer line prints only when its setting is non-null and not blank
            // after trimming, so a value of only spaces is skipped.
            if (setting.strAddress != null && !setting.strAddress.Trim().Equals(""))
            {
                PosPrinterDriver.StandardTextOut(setting.strAddress, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }
            if (setting.strTel != null && !setting.strTel.Trim().Equals(""))
            {
                PosPrinterDriver.StandardTextOut(setting.strTel, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }
            if (setting.strReserve1 != null && !setting.strReserve1.Trim().Equals(""))
            {
                PosPrinterDriver.StandardTextOut(setting.strReserve1, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }
            if (setting.strReserve2 != null && !setting.strReserve2.Trim().Equals(""))
            {
                PosPrinterDriver.StandardTextOut(setting.strReserve2, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }
            if (setting.strReserve3 != null && !setting.strReserve3.Trim().Equals(""))
            {
                PosPrinterDriver.StandardTextOut(setting.strReserve3, 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }

            // The time is read again here, so it can differ from the time shown in textBoxTime.
            PosPrinterDriver.StandardTextOut(GetNow().ToString(), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
            PosPrinterDriver.FeedLine();
            // For any license type other than 7, three extra lookup lines are added to the footer.
            if (!(licenseType == 7))
            {
                PosPrinterDriver.StandardTextOut(ColumnNameLookup.zeRtRU3Y2L(11342), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
                PosPrinterDriver.StandardTextOut(ColumnNameLookup.zeRtRU3Y2L(11374), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
                PosPrinterDriver.StandardTextOut(ColumnNameLookup.zeRtRU3Y2L(11398), 20, 1, 1, driver.ReservedFlagB, driver.ReservedFlagC);
                PosPrinterDriver.FeedLine();
            }
            // Three blank feeds come before the cut, which uses the driver's ReservedFlagA.
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.FeedLine();
            PosPrinterDriver.CutPaper(driver.ReservedFlagA, 0);
        }

        /// <summary>
        /// Fills in quantity and price when goods are picked. It returns early when the current
        /// cell is not in the goods column, when nothing is selected, or when the selected value
        /// equals the lookup string with key 11464.
        /// </summary>
        private void GoodsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsEqual(gridView.CurrentCell.OwningColumn.Name, ColumnNameLookup.zeRtRU3Y2L(1464)) == false)
                return;
            if (((ComboBox)sender).SelectedValue == null)
                return;
            if (IsNotEqual(((ComboBox)sender).SelectedValue.ToString(), ColumnNameLookup.zeRtRU3Y2L(11464)) == false)
                return;

            // The selected value is parsed as an int, so a non-numeric value throws
            // FormatException here. Past the checks, picking goods resets quantity to 1 and
            // overwrites the price with the stored goodPrice, both in the shared format, replacing
            // whatever was typed before.
            string goodsId = ((ComboBox)sender).SelectedValue.ToString();
            Eldano.Model.Goods goods = (Eldano.Model.Goods)GetGoodsById(goodsRepository, ParseInt(goodsId));
            SetCellValue(GetCellByName(GetCells(GetCurrentRow(gridView)), ColumnNameLookup.zeRtRU3Y2L(10132)), 1d.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
            SetCellValue(GetCellByName(GetCells(GetCurrentRow(gridView)), ColumnNameLookup.zeRtRU3Y2L(1484)), goods.goodPrice.Value.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
        }

        private void QuantityTextBox_TextChanged(object sender, EventArgs e)
        {
            if (IsEqual(gridView.CurrentCell.OwningColumn.Name, ColumnNameLookup.zeRtRU3Y2L(10132)) == false)
                return;

            try
            {
                ParseAmount(((TextBox)sender).Text);
            }
            catch
            {
                ShowMessage(ColumnNameLookup.zeRtRU3Y2L(11514), ColumnNameLookup.zeRtRU3Y2L(11550), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                SetText((TextBox)sender, 1d.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
            }
        }

        /// <summary>
        /// Same check for the price column, but bad input is replaced by 99 in the shared format.
        /// </summary>
        private void PriceTextBox_TextChanged(object sender, EventArgs e)
        {
            if (IsEqual(gridView.CurrentCell.OwningColumn.Name, ColumnNameLookup.zeRtRU3Y2L(1484)) == false)
                return;
            try
            {
                ParseAmount(((TextBox)sender).Text);
            }
            catch
            {
                ShowMessage(ColumnNameLookup.zeRtRU3Y2L(7202), ColumnNameLookup.zeRtRU3Y2L(11562), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                SetText((TextBox)sender, 99d.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
            }
        }

        /// <summary>
        /// Rebuilds both totals from zero over every row whose goods cell has a value, then shows
        /// them and refreshes the time box. For example, rows (quantity 2, price 3.5) and (quantity
        /// 1, price 4) give totalQuantity 3 and totalAmount 2*3.5 + 1*4 = 11.
        /// </summary>
        private void CalculateTotals()
        {
            string goodsColumn = ColumnNameLookup.zeRtRU3Y2L(1464);
            string quantityColumn = ColumnNameLookup.zeRtRU3Y2L(10132);
            string priceColumn = ColumnNameLookup.zeRtRU3Y2L(1484);
            totalQuantity = 0d;
            totalAmount = 0d;
            for (int i = 0; i < GetRowCount(gridView.Rows); i++)
            {
                DataGridViewCellCollection cells = gridView.Rows[i].Cells;
                if (cells[goodsColumn].Value != null)
                {
                    totalQuantity += ParseDouble(cells[quantityColumn].Value.ToString());
                    totalAmount += ParseDouble(cells[quantityColumn].Value.ToString()) * ParseDouble(cells[priceColumn].Value.ToString());
                }
            }
            SetText(textBoxQuantity, totalQuantity.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
            SetText(textBoxAmount, totalAmount.ToString(ColumnNameLookup.zeRtRU3Y2L(10090)));
            SetText(textBoxTime, GetNow().ToString());
        }

        /// <summary>
        /// Picks the printer name. When the app setting at key 8018 equals the lookup string at key
        /// 5592, the name comes from the app setting at key 8048; otherwise a new PrintDocument
        /// supplies the system default printer's name. A false from OpenPortWithRetry returns false
        /// before anything prints, which keeps the sale on screen. After printing, the port is
        /// closed and the close result is not checked.
        /// </summary>
        private bool PrintSale()
        {
            string printerType = (string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(8018));
            string printerName;
            if (IsEqual(printerType, ColumnNameLookup.zeRtRU3Y2L(5592)))
            {
                printerName = (string)GetAppSetting(GetAppSettings(), ColumnNameLookup.zeRtRU3Y2L(8048));
            }
            else
            {
                System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
                printerName = (string)GetPrinterName(GetPrinterSettings(printDocument));
            }
            if (!OpenPrinterPort(printerDriver, printerName))
            {
                return false;
            }
            PrintReceipts();
            ClosePrinterPort(printerDriver);
            return true;
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            ShowInfoMessage(ColumnNameLookup.zeRtRU3Y2L(11574));
        }

        /// <summary>
        /// Forwards to Bootstrapper.NLD8WrKzeTwCf; the constructor calls it before any control is
        /// created.
        /// </summary>
        internal static void InvokeGuard()
        {
            Bootstrapper.NLD8WrKzeTwCf();
        }

        /// <summary>
        /// From here on, each static member casts its object arguments to the expected WinForms,
        /// data or repository type and forwards one property or call. An argument of the wrong type
        /// throws InvalidCastException at the cast.
        /// </summary>
        internal static object GetRows(object dataGridView)
        {
            return ((System.Windows.Forms.DataGridView)dataGridView).Rows;
        }

        internal static void ClearRows(object dataGridViewRowCollection)
        {
            ((System.Windows.Forms.DataGridViewRowCollection)dataGridViewRowCollection).Clear();
        }

        internal static void SetText(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Text = (string)value;
        }

        internal static void SetVisible(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).Visible = value;
        }

        /// <summary>
        /// Count includes the grid's trailing new row, which buttonCheckout_Click allows for with
        /// its check for more than 1.
        /// </summary>
        internal static int GetRowCount(object dataGridViewRowCollection)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)dataGridViewRowCollection).Count;
        }

        internal static System.Windows.Forms.DialogResult ShowMessage(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static object GetCurrentCell(object dataGridView)
        {
            return ((System.Windows.Forms.DataGridView)dataGridView).CurrentCell;
        }

        internal static object GetOwningColumn(object dataGridViewCell)
        {
            return ((System.Windows.Forms.DataGridViewCell)dataGridViewCell).OwningColumn;
        }

        internal static object GetColumnName(object dataGridViewColumn)
        {
            return ((System.Windows.Forms.DataGridViewColumn)dataGridViewColumn).Name;
        }

        /// <summary>
        /// Casts both arguments to string and compares them with ==, which compares contents
        /// ordinally and case-sensitively. Two nulls are equal, and a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        internal static bool IsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        internal static object GetEditingControl(object e)
        {
            return ((System.Windows.Forms.DataGridViewEditingControlShowingEventArgs)e).Control;
        }

        internal static void AddSelectedIndexChanged(object comboBox, object handler)
        {
            ((System.Windows.Forms.ComboBox)comboBox).SelectedIndexChanged += (System.EventHandler)handler;
        }

        internal static void AddTextChanged(object control, object handler)
        {
            ((System.Windows.Forms.Control)control).TextChanged += (System.EventHandler)handler;
        }

        internal static System.Type GetTypeOf(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        internal static void BeginInitialization(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        /// <summary>
        /// Same body as SuspendControlLayout.
        /// </summary>
        internal static void SuspendFormLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        internal static void SetFont(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)value;
        }

        internal static void SetLocation(object control, System.Drawing.Point value)
        {
            ((System.Windows.Forms.Control)control).Location = value;
        }

        internal static void SetName(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Name = (string)value;
        }

        internal static void SetSize(object control, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)control).Size = value;
        }

        internal static void SetTabIndex(object control, int value)
        {
            ((System.Windows.Forms.Control)control).TabIndex = value;
        }

        internal static void SetTextAlign(object label, System.Drawing.ContentAlignment value)
        {
            ((System.Windows.Forms.Label)label).TextAlign = value;
        }

        internal static void SetAutoSize(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).AutoSize = value;
        }

        internal static void SetStyleFont(object dataGridViewCellStyle, object value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).Font = (System.Drawing.Font)value;
        }

        internal static void SetAlternatingRowsStyle(object dataGridView, object value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).AlternatingRowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)value;
        }

        internal static System.Drawing.Color GetAlternateRowColor()
        {
            return System.Drawing.Color.LightGray;
        }

        internal static void SetBackgroundColor(object dataGridView, System.Drawing.Color value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).BackgroundColor = value;
        }

        internal static void SetBorderStyle(object dataGridView, System.Windows.Forms.BorderStyle value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).BorderStyle = value;
        }

        internal static void SetAlignment(object dataGridViewCellStyle, System.Windows.Forms.DataGridViewContentAlignment value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).Alignment = value;
        }

        internal static System.Drawing.Color GetControlColor()
        {
            return System.Drawing.SystemColors.Control;
        }

        internal static void SetBackColor(object dataGridViewCellStyle, System.Drawing.Color value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).BackColor = value;
        }

        internal static System.Drawing.Color GetWindowTextColor()
        {
            return System.Drawing.SystemColors.WindowText;
        }

        internal static void SetForeColor(object dataGridViewCellStyle, System.Drawing.Color value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).ForeColor = value;
        }

        internal static System.Drawing.Color GetHighlightColor()
        {
            return System.Drawing.SystemColors.Highlight;
        }

        internal static void SetSelectionBackColor(object dataGridViewCellStyle, System.Drawing.Color value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).SelectionBackColor = value;
        }

        internal static System.Drawing.Color GetHighlightTextColor()
        {
            return System.Drawing.SystemColors.HighlightText;
        }

        internal static void SetSelectionForeColor(object dataGridViewCellStyle, System.Drawing.Color value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).SelectionForeColor = value;
        }

        internal static void SetWrapMode(object dataGridViewCellStyle, System.Windows.Forms.DataGridViewTriState value)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)dataGridViewCellStyle).WrapMode = value;
        }

        internal static void SetColumnHeadersStyle(object dataGridView, object value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).ColumnHeadersDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)value;
        }

        internal static void SetColumnHeadersHeightMode(object dataGridView, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).ColumnHeadersHeightSizeMode = value;
        }

        internal static object GetColumns(object dataGridView)
        {
            return ((System.Windows.Forms.DataGridView)dataGridView).Columns;
        }

        internal static void AddColumns(object dataGridViewColumnCollection, object items)
        {
            ((System.Windows.Forms.DataGridViewColumnCollection)dataGridViewColumnCollection).AddRange((System.Windows.Forms.DataGridViewColumn[])items);
        }

        internal static System.Drawing.Color GetWindowColor()
        {
            return System.Drawing.SystemColors.Window;
        }

        internal static System.Drawing.Color GetControlTextColor()
        {
            return System.Drawing.SystemColors.ControlText;
        }

        internal static void SetDefaultCellStyle(object dataGridView, object value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).DefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)value;
        }

        internal static void SetRowsDefaultCellStyle(object dataGridView, object value)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).RowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)value;
        }

        internal static object GetRowTemplate(object dataGridView)
        {
            return ((System.Windows.Forms.DataGridView)dataGridView).RowTemplate;
        }

        internal static void SetRowHeight(object dataGridViewRow, int value)
        {
            ((System.Windows.Forms.DataGridViewRow)dataGridViewRow).Height = value;
        }

        internal static void AddEditingControlShowing(object dataGridView, object handler)
        {
            ((System.Windows.Forms.DataGridView)dataGridView).EditingControlShowing += (System.Windows.Forms.DataGridViewEditingControlShowingEventHandler)handler;
        }

        internal static void SetDisplayStyle(object dataGridViewComboBoxColumn, System.Windows.Forms.DataGridViewComboBoxDisplayStyle value)
        {
            ((System.Windows.Forms.DataGridViewComboBoxColumn)dataGridViewComboBoxColumn).DisplayStyle = value;
        }

        internal static void SetHeaderText(object dataGridViewColumn, object value)
        {
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewColumn).HeaderText = (string)value;
        }

        internal static void SetColumnName(object dataGridViewColumn, object value)
        {
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewColumn).Name = (string)value;
        }

        internal static void SetColumnWidth(object dataGridViewColumn, int value)
        {
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewColumn).Width = value;
        }

        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        }

        internal static void SetTabStop(object groupBox, bool value)
        {
            ((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
        }

        internal static System.Drawing.Color GetDarkGreenColor()
        {
            return System.Drawing.Color.DarkGreen;
        }

        internal static void SetControlForeColor(object control, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)control).ForeColor = value;
        }

        internal static void SetTextBoxAlign(object textBox, System.Windows.Forms.HorizontalAlignment value)
        {
            ((System.Windows.Forms.TextBox)textBox).TextAlign = value;
        }

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((System.Windows.Forms.ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddClick(object control, object handler)
        {
            ((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;
        }

        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }

        internal static void SetToolStripBackColor(object toolStrip, System.Drawing.Color value)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).BackColor = value;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((System.Windows.Forms.ToolStrip)toolStrip).Items;
        }

        internal static void AddToolStripItems(object toolStripItemCollection, object items)
        {
            ((System.Windows.Forms.ToolStripItemCollection)toolStripItemCollection).AddRange((System.Windows.Forms.ToolStripItem[])items);
        }

        internal static object GetDropDownItems(object item)
        {
            return ((System.Windows.Forms.ToolStripDropDownItem)item).DropDownItems;
        }

        internal static void SetItemName(object toolStripItem, object value)
        {
            ((System.Windows.Forms.ToolStripItem)toolStripItem).Name = (string)value;
        }

        internal static void SetItemSize(object toolStripItem, System.Drawing.Size value)
        {
            ((System.Windows.Forms.ToolStripItem)toolStripItem).Size = value;
        }

        internal static void SetItemText(object toolStripItem, object value)
        {
            ((System.Windows.Forms.ToolStripItem)toolStripItem).Text = (string)value;
        }

        internal static void AddItemClick(object toolStripItem, object handler)
        {
            ((System.Windows.Forms.ToolStripItem)toolStripItem).Click += (System.EventHandler)handler;
        }

        internal static System.Drawing.Color GetRoyalBlueColor()
        {
            return System.Drawing.Color.RoyalBlue;
        }

        internal static void SetAutoScaleDimensions(object form, System.Drawing.SizeF value)
        {
            ((System.Windows.Forms.ContainerControl)form).AutoScaleDimensions = value;
        }

        internal static void SetAutoScaleMode(object form, System.Windows.Forms.AutoScaleMode value)
        {
            ((System.Windows.Forms.ContainerControl)form).AutoScaleMode = value;
        }

        internal static void SetClientSize(object form, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Form)form).ClientSize = value;
        }

        /// <summary>
        /// Same body as GetControls.
        /// </summary>
        internal static object GetFormControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// Casts to the CCWin.CCSkinMain base rather than to Form before setting the border style.
        /// </summary>
        internal static void SetFormBorderStyle(object form, System.Windows.Forms.FormBorderStyle value)
        {
            ((CCWin.CCSkinMain)form).FormBorderStyle = value;
        }

        internal static object GetResourceObject(object resources, object name)
        {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetIcon(object form, object value)
        {
            ((System.Windows.Forms.Form)form).Icon = (System.Drawing.Icon)value;
        }

        internal static void SetMainMenuStrip(object form, object value)
        {
            ((System.Windows.Forms.Form)form).MainMenuStrip = (System.Windows.Forms.MenuStrip)value;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((System.Windows.Forms.Form)form).MaximizeBox = value;
        }

        internal static void SetControlName(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Name = (string)value;
        }

        internal static void SetStartPosition(object form, System.Windows.Forms.FormStartPosition value)
        {
            ((System.Windows.Forms.Form)form).StartPosition = value;
        }

        internal static void EndInitialization(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformFormLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Shows text only, with no caption, buttons choice or icon.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowInfoMessage(object text)
        {
            return System.Windows.Forms.MessageBox.Show((string)text);
        }

        internal static void SetFormStartPosition(object form, System.Windows.Forms.FormStartPosition value)
        {
            ((System.Windows.Forms.Form)form).StartPosition = value;
        }

        /// <summary>
        /// ShowDialogForm below has the same body; both return the dialog's result.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowFormDialog(object form)
        {
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }

        /// <summary>
        /// Hands the string to Process.Start and returns the resulting Process as object; callers
        /// here ignore it.
        /// </summary>
        internal static object OpenUrl(object url)
        {
            return System.Diagnostics.Process.Start((string)url);
        }

        internal static System.Windows.Forms.DialogResult ShowDialogForm(object form)
        {
            return ((System.Windows.Forms.Form)form).ShowDialog();
        }

        /// <summary>
        /// Writes the license type into ActivationForm.ActivationStatus; menuItemActivate_Click
        /// calls this before showing the form.
        /// </summary>
        internal static void SetFormMode(object o, int ai)
        {
            ((ActivationForm)o).ActivationStatus = ai;
        }

        /// <summary>
        /// Forwards to ConfigCryptoHelper.TFXQsmJBQc; InitializeData stores the result in
        /// licenseType.
        /// </summary>
        internal static int GetLicenseType()
        {
            return ConfigCryptoHelper.TFXQsmJBQc();
        }

        /// <summary>
        /// Looks up a setting row by id through SettingRepository.GetById; every caller in this
        /// class passes 1.
        /// </summary>
        internal static object GetSettingRow(object repository, int id)
        {
            return ((SettingRepository)repository).GetById(id);
        }

        internal static object GetShopName(object setting)
        {
            return ((Eldano.Model.Setting)setting).strShopName;
        }

        internal static System.DateTime GetNow()
        {
            return System.DateTime.Now;
        }

        /// <summary>
        /// Runs GoodsRepository.QueryAll; LoadData casts the result to DataSet and binds its first
        /// table.
        /// </summary>
        internal static object GetDataSet(object repository)
        {
            return ((GoodsRepository)repository).QueryAll();
        }

        internal static object GetColumnAt(object dataGridViewColumnCollection, int index)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)dataGridViewColumnCollection)[index];
        }

        internal static object GetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }

        internal static object GetTableAt(object dataTableCollection, int index)
        {
            return ((System.Data.DataTableCollection)dataTableCollection)[index];
        }

        internal static void SetDataSource(object dataGridViewComboBoxColumn, object value)
        {
            ((System.Windows.Forms.DataGridViewComboBoxColumn)dataGridViewComboBoxColumn).DataSource = value;
        }

        internal static void SetDisplayMember(object dataGridViewComboBoxColumn, object value)
        {
            ((System.Windows.Forms.DataGridViewComboBoxColumn)dataGridViewComboBoxColumn).DisplayMember = (string)value;
        }

        internal static void SetValueMember(object dataGridViewComboBoxColumn, object value)
        {
            ((System.Windows.Forms.DataGridViewComboBoxColumn)dataGridViewComboBoxColumn).ValueMember = (string)value;
        }

        internal static object GetAppSettings()
        {
            return System.Configuration.ConfigurationManager.AppSettings;
        }

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key, and for a key listed
        /// more than once it returns the values joined with commas.
        /// </summary>
        internal static object GetAppSetting(object settings, object key)
        {
            return ((System.Collections.Specialized.NameValueCollection)settings)[(string)key];
        }

        internal static object GetCashierName(object setting)
        {
            return ((Eldano.Model.Setting)setting).strCashier;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so either part may be missing without
        /// throwing.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object GetRowAt(object dataGridViewRowCollection, int index)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)dataGridViewRowCollection)[index];
        }

        internal static object GetCells(object dataGridViewRow)
        {
            return ((System.Windows.Forms.DataGridViewRow)dataGridViewRow).Cells;
        }

        internal static object GetCellByName(object dataGridViewCellCollection, object name)
        {
            // The cell collection's string indexer looks the column up by Name; an unknown name
            // throws ArgumentException.
            return ((System.Windows.Forms.DataGridViewCellCollection)dataGridViewCellCollection)[(string)name];
        }

        internal static object GetCellValue(object dataGridViewCell)
        {
            return ((System.Windows.Forms.DataGridViewCell)dataGridViewCell).Value;
        }

        /// <summary>
        /// double.Parse uses the current culture, so the decimal separator follows the machine's
        /// regional settings; a null argument throws ArgumentNullException.
        /// </summary>
        internal static double ParseDouble(object text)
        {
            return double.Parse((string)text);
        }

        internal static object GetFormattedValue(object dataGridViewCell)
        {
            return ((System.Windows.Forms.DataGridViewCell)dataGridViewCell).FormattedValue;
        }

        internal static object GetAddress(object setting)
        {
            return ((Eldano.Model.Setting)setting).strAddress;
        }

        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// string.Equals here is ordinal and case-sensitive; a null first argument throws
        /// NullReferenceException.
        /// </summary>
        internal static bool TextEquals(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        internal static object GetTelephone(object setting)
        {
            return ((Eldano.Model.Setting)setting).strTel;
        }

        internal static object GetReserve1(object setting)
        {
            return ((Eldano.Model.Setting)setting).strReserve1;
        }

        internal static object GetReserve2(object setting)
        {
            return ((Eldano.Model.Setting)setting).strReserve2;
        }

        internal static object GetReserve3(object setting)
        {
            return ((Eldano.Model.Setting)setting).strReserve3;
        }

        internal static object GetSelectedValue(object listControl)
        {
            return ((System.Windows.Forms.ListControl)listControl).SelectedValue;
        }

        /// <summary>
        /// The negation of IsEqual; GoodsComboBox_SelectedIndexChanged tests it against false,
        /// which makes the early return fire when the two strings are equal.
        /// </summary>
        internal static bool IsNotEqual(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// int.Parse accepts only integer text under the current culture, so a value such as "3.0"
        /// throws FormatException.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        internal static object GetGoodsById(object repository, int id)
        {
            return ((GoodsRepository)repository).GetById(id);
        }

        internal static object GetCurrentRow(object dataGridView)
        {
            // CurrentRow is null when the grid has no current cell.
            return ((System.Windows.Forms.DataGridView)dataGridView).CurrentRow;
        }

        internal static void SetCellValue(object dataGridViewCell, object value)
        {
            ((System.Windows.Forms.DataGridViewCell)dataGridViewCell).Value = value;
        }

        internal static object GetText(object control)
        {
            return ((System.Windows.Forms.Control)control).Text;
        }

        internal static double ParseAmount(object text)
        {
            return System.Convert.ToDouble((string)text);
        }

        internal static object GetPrinterSettings(object document)
        {
            // A new PrintDocument's PrinterSettings describe the system default printer, which is
            // how PrintSale finds a name when none is configured.
            return ((System.Drawing.Printing.PrintDocument)document).PrinterSettings;
        }

        internal static object GetPrinterName(object settings)
        {
            return ((System.Drawing.Printing.PrinterSettings)settings).PrinterName;
        }

        /// <summary>
        /// Returns OpenPortWithRetry's result unchanged; PrintSale stops and keeps the sale when it
        /// is false.
        /// </summary>
        internal static bool OpenPrinterPort(object driver, object printerName)
        {
            return ((PosPrinterDriver)driver).OpenPortWithRetry((string)printerName);
        }

        /// <summary>
        /// Returns ClosePort's result; PrintSale does not check it.
        /// </summary>
        internal static bool ClosePrinterPort(object driver)
        {
            return ((PosPrinterDriver)driver).ClosePort();
        }
    }
}
