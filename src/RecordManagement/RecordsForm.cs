/*
 * Shows every goods record from a repository in a read-only grid and lets the user add, edit and
 * delete records from a tool strip, by double-click or with the Delete key. The constructor builds
 * the controls, then binds the grid through a BindingSource to the first table of the repository's
 * data set. LoadData queries and rebinds after each change and again when the form loads. Edit and
 * delete read the hidden first column of the selected rows as an integer id and pass it to
 * GoodsEditForm or the repository. Controls are held in object fields and are mostly reached
 * through the static cast helpers at the end.
 */
using CCWin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RecordManagement
{
    internal partial class RecordsForm : CCSkinMain
    {
        /// <summary>
        /// Every field is typed object, so its real type is fixed only by the assignments in
        /// InitializeComponent and InitializeData. A helper that casts it to the wrong type fails
        /// at run time with InvalidCastException, not at compile time.
        /// </summary>
        private object bindingSource;

        /// <summary>
        /// This stays null until InitializeData runs, so calling LoadData or DeleteGoods before
        /// then would fail when QueryAll or Delete is called on it.
        /// </summary>
        private object goodsRepository;

        private object dataGridView;

        private object separator1;

        private object separator2;

        private object addButton;

        private object deleteButton;

        private object editButton;

        /// <summary>
        /// The BindingSource is constructed with this container, so the container holds it as a
        /// component.
        /// </summary>
        private object components;

        private object toolStrip;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecordsForm()
        {
            // The order matters: startup tasks run first, then the controls are created, and only
            // then can InitializeData bind data, because it needs the grid and the binding source.
            RunStartupTasks();
            this.InitializeComponent();
            this.InitializeData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The event arguments are not used. EditSelected works from SelectedRows, which under
            // FullRowSelect holds the row that was clicked.
            this.EditSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Records are deleted through the repository and the grid is reloaded. Cancelling the
            // event stops the grid from also removing the row from the bound table, which would
            // take it out of the view even when the user answered No.
            this.DeleteSelected();
            // DataGridViewRowCancelEventArgs derives from CancelEventArgs, which is why SetCancel
            // can set Cancel through that base type.
            SetCancel(e, true);
        }

        /// <summary>
        /// Creates the grid, the tool strip with three buttons and two separators, and the binding
        /// source. The grid and binding source get BeginInit and layout is suspended before any
        /// property is set; all are closed in reverse at the end so layout and binding work happen
        /// once. The grid is read-only, selects whole rows and shows no new-row placeholder, so
        /// every row is a stored record. Dock Fill sizes the grid to the form and overrides its
        /// Location. With AutoScaleMode.Font and a 6x12 base, a font measuring 7x14 would widen
        /// everything by 7/6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(ResolveType(typeof(RecordsForm).TypeHandle));
            this.dataGridView = new DataGridView();
            this.toolStrip = new ToolStrip();
            this.addButton = new ToolStripButton();
            this.separator1 = new ToolStripSeparator();
            this.editButton = new ToolStripButton();
            this.separator2 = new ToolStripSeparator();
            this.deleteButton = new ToolStripButton();
            this.bindingSource = new BindingSource((IContainer)this.components);
            BeginInitialize(this.dataGridView);
            SuspendToolStripLayout(this.toolStrip);
            BeginInitialize(this.bindingSource);
            SuspendFormLayout(this);
            SetAllowUserToAddRows(this.dataGridView, false);
            SetColumnHeadersHeightSizeMode(this.dataGridView, DataGridViewColumnHeadersHeightSizeMode.AutoSize);
            SetDock(this.dataGridView, DockStyle.Fill);
            SetLocation(this.dataGridView, new Point(9, 78));
            SetControlName(this.dataGridView, StringTable.ColumnNameLookup.zeRtRU3Y2L(7556));
            SetReadOnly(this.dataGridView, true);
            SetRowHeight(GetRowTemplate(this.dataGridView), 23);
            SetSelectionMode(this.dataGridView, DataGridViewSelectionMode.FullRowSelect);
            SetSize(this.dataGridView, new Size(402, 311));
            SetTabIndex(this.dataGridView, 0);
            AddCellDoubleClickHandler(this.dataGridView, new DataGridViewCellEventHandler(this.DataGridView_CellDoubleClick));
            AddUserDeletingRowHandler(this.dataGridView, new DataGridViewRowCancelEventHandler(this.DataGridView_UserDeletingRow));
            SetAutoSize(this.toolStrip, false);
            SetBackColor(this.toolStrip, GetTransparentColor());
            SetGripStyle(this.toolStrip, ToolStripGripStyle.Hidden);
            AddToolStripItems(GetItems(this.toolStrip), new ToolStripItem[]
            {
                (ToolStripItem)this.addButton,
                (ToolStripItem)this.separator1,
                (ToolStripItem)this.editButton,
                (ToolStripItem)this.separator2,
                (ToolStripItem)this.deleteButton
            });
            SetLayoutStyle(this.toolStrip, ToolStripLayoutStyle.Flow);
            SetLocation(this.toolStrip, new Point(9, 33));
            SetControlName(this.toolStrip, StringTable.ColumnNameLookup.zeRtRU3Y2L(7588));
            SetSize(this.toolStrip, new Size(402, 45));
            SetTabIndex(this.toolStrip, 1);
            SetText(this.toolStrip, StringTable.ColumnNameLookup.zeRtRU3Y2L(7618));
            SetImageTransparentColor(this.addButton, GetMagentaColor());
            SetItemName(this.addButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7642));
            SetItemSize(this.addButton, new Size(40, 21));
            SetItemText(this.addButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7670));
            AddItemClickHandler(this.addButton, new EventHandler(this.AddButton_Click));
            SetItemName(this.separator1, StringTable.ColumnNameLookup.zeRtRU3Y2L(7680));
            SetItemSize(this.separator1, new Size(6, 23));
            SetImageTransparentColor(this.editButton, GetMagentaColor());
            SetItemName(this.editButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7722));
            SetItemSize(this.editButton, new Size(40, 21));
            SetItemText(this.editButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7752));
            AddItemClickHandler(this.editButton, new EventHandler(this.EditButton_Click));
            SetItemName(this.separator2, StringTable.ColumnNameLookup.zeRtRU3Y2L(7762));
            SetItemSize(this.separator2, new Size(6, 23));
            SetImageTransparentColor(this.deleteButton, GetMagentaColor());
            SetItemName(this.deleteButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7804));
            SetItemSize(this.deleteButton, new Size(40, 21));
            SetItemText(this.deleteButton, StringTable.ColumnNameLookup.zeRtRU3Y2L(7838));
            AddItemClickHandler(this.deleteButton, new EventHandler(this.DeleteButton_Click));
            SetAutoScaleDimensions(this, new SizeF(6f, 12f));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetClientSize(this, new Size(420, 398));
            AddControl(GetControls(this), this.dataGridView);
            AddControl(GetControls(this), this.toolStrip);
            SetFormBorderStyle(this, FormBorderStyle.FixedSingle);
            SetIcon(this, (Icon)GetResourceObject(componentResourceManager, StringTable.ColumnNameLookup.zeRtRU3Y2L(6232)));
            SetMaximizeBox(this, false);
            SetMinimizeBox(this, false);
            SetFormName(this, StringTable.ColumnNameLookup.zeRtRU3Y2L(7848));
            SetPadding(this, new Padding(5));
            SetStartPosition(this, FormStartPosition.CenterParent);
            SetText(this, StringTable.ColumnNameLookup.zeRtRU3Y2L(7880));
            AddLoadHandler(this, new EventHandler(this.RecordsForm_Load));
            EndInitialize(this.dataGridView);
            ResumeToolStripLayout(this.toolStrip, false);
            PerformControlLayout(this.toolStrip);
            EndInitialize(this.bindingSource);
            ResumeFormLayout(this, false);
        }

        /// <summary>
        /// Builds the repository and binds the grid once. After this, the grid stays bound to the
        /// same BindingSource and only that source's table changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeData()
        {
            // The repository is created here, after the controls, and is then kept for the whole
            // life of the form.
            this.goodsRepository = new DataAccess.GoodsRepository();
            // Mono's grid makes its columns only when bound to a source that already has them.
            SetBindingDataSource(this.bindingSource, GetTableAt(GetTables(GetDataSet(this.goodsRepository)), 0));
            // Binding the grid to the BindingSource instead of the table lets LoadData swap tables
            // without touching the grid's DataSource.
            SetDataSource(this.dataGridView, this.bindingSource);
            // The columns exist at this point, so LoadData can hide them and set their headers
            // right away.
            this.LoadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadData()
        {
            // QueryAll is called on every load, so the grid shows what the repository holds after
            // an add, edit or delete.
            DataSet dataSet = (DataSet)GetDataSet(this.goodsRepository);
            // Mono's grid keeps its current row while the table is swapped; clearing the source
            // first stops a shorter table from leaving it past the last row.
            SetBindingDataSource(this.bindingSource, null);
            SetBindingDataSource(this.bindingSource, GetTableAt(GetTables(dataSet), 0));
            // Columns are auto-sized to the visible cells, not counting headers. Columns 1 and 2
            // then get fixed widths below that replace this size.
            AutoResizeGridColumns(this.dataGridView, DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
            // Columns 0, 3 and 4 are hidden, but column 0 still holds the id that EditSelected and
            // DeleteSelected read. The table must have at least five columns, or the column
            // indexer throws.
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 0), false);
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 3), false);
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 4), false);
            // Only columns 1 and 2 stay visible, with fixed widths of 200 and 120 pixels.
            SetHeaderText(GetColumnAt(GetColumns(this.dataGridView), 1), StringTable.ColumnNameLookup.zeRtRU3Y2L(7892));
            SetColumnWidth(GetColumnAt(GetColumns(this.dataGridView), 1), 200);
            SetHeaderText(GetColumnAt(GetColumns(this.dataGridView), 2), StringTable.ColumnNameLookup.zeRtRU3Y2L(7912));
            SetColumnWidth(GetColumnAt(GetColumns(this.dataGridView), 2), 120);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditSelected()
        {
            // Editing needs exactly one row. Selecting none or two rows both lead to the message
            // below.
            bool singleSelection = GetCount(GetSelectedRows(this.dataGridView)) == 1;
            if (!singleSelection)
            {
                // Shows an information message and leaves without opening the editor.
                ShowMessage(StringTable.ColumnNameLookup.zeRtRU3Y2L(7932), StringTable.ColumnNameLookup.zeRtRU3Y2L(7238), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The id is the cell value of column 0, turned into a string, trimmed and parsed. For
            // example, a value of " 42 " gives 42. A value that is not a whole number makes
            // int.Parse throw.
            GoodsEditor.GoodsEditForm editForm = new GoodsEditor.GoodsEditForm(ParseInt(TrimString(GetCellValue(GetCellAt(GetCells(GetSelectedRowAt(GetSelectedRows(this.dataGridView), 0)), 0)).ToString())));
            // The grid is reloaded only when the editor returns OK. If the editor is cancelled,
            // the grid is left as it is.
            if (ShowFormDialog(editForm) == DialogResult.OK)
            {
                this.LoadData();
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            editForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelected()
        {
            // Any number of selected rows from one up can be deleted together.
            bool hasSelection = GetCount(GetSelectedRows(this.dataGridView)) > 0;
            if (!hasSelection)
            {
                // The error message box is shown with text only and no caption.
                ShowError(StringTable.ColumnNameLookup.zeRtRU3Y2L(8000));
                return;
            }
            // The default button is Button2, which is No. Pressing Enter on the prompt therefore
            // deletes nothing.
            bool confirmed = ShowConfirmation(StringTable.ColumnNameLookup.zeRtRU3Y2L(7956), StringTable.ColumnNameLookup.zeRtRU3Y2L(7988), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if (!confirmed)
            {
                return;
            }
            // Selected rows are counted again on each pass, but the count does not change because
            // the grid is reloaded only after the loop. For example, three selected rows lead to
            // three Delete calls, one per id from column 0, and then one reload.
            for (int i = 0; i < GetCount(GetSelectedRows(this.dataGridView)); i++)
            {
                DeleteGoods(this.goodsRepository, ParseInt(TrimString(GetCellValue(GetCellAt(GetCells(GetSelectedRowAt(GetSelectedRows(this.dataGridView), i)), 0)).ToString())));
            }
            // The result of each Delete is not checked. The reload shows whichever rows remain.
            this.LoadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddButton_Click(object sender, EventArgs e)
        {
            // The editor is built without an id here, while EditSelected passes one to it.
            GoodsEditor.GoodsEditForm editForm = new GoodsEditor.GoodsEditForm();
            // This call centers the add dialog over the form. The edit dialog in EditSelected does
            // not get it.
            SetDialogStartPosition(editForm, FormStartPosition.CenterParent);
            if (ShowFormDialog(editForm) == DialogResult.OK)
            {
                this.LoadData();
            }
            editForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            this.DeleteSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditButton_Click(object sender, EventArgs e)
        {
            this.EditSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecordsForm_Load(object sender, EventArgs e)
        {
            // Mono's grid makes its columns again as the form loads, so they are laid out again.
            this.LoadData();
        }

        /// <summary>
        /// Called at the start of the constructor, before any control of this form is created.
        /// </summary>
        internal static void RunStartupTasks()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }

        internal static void SetCancel(object e, bool value)
        {
            ((CancelEventArgs)e).Cancel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle handle)
        {
            // The type from this handle lets ComponentResourceManager look up this form's
            // resources, which include the icon loaded by name in InitializeComponent.
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Used for the grid and the binding source. Each call must be matched by EndInitialize,
        /// which InitializeComponent makes at its end.
        /// </summary>
        internal static void BeginInitialize(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// SuspendToolStripLayout and SuspendFormLayout do the same thing and differ only in which
        /// control they are called with.
        /// </summary>
        internal static void SuspendToolStripLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SuspendFormLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SetAllowUserToAddRows(object dataGridView, bool value)
        {
            ((DataGridView)dataGridView).AllowUserToAddRows = value;
        }

        internal static void SetColumnHeadersHeightSizeMode(object dataGridView, DataGridViewColumnHeadersHeightSizeMode value)
        {
            ((DataGridView)dataGridView).ColumnHeadersHeightSizeMode = value;
        }

        internal static void SetDock(object control, DockStyle value)
        {
            ((Control)control).Dock = value;
        }

        internal static void SetLocation(object control, Point value)
        {
            ((Control)control).Location = value;
        }

        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        internal static void SetReadOnly(object dataGridView, bool value)
        {
            ((DataGridView)dataGridView).ReadOnly = value;
        }

        /// <summary>
        /// The height set on this template row applies to rows the grid creates afterwards, which
        /// is every row bound from the table.
        /// </summary>
        internal static object GetRowTemplate(object dataGridView)
        {
            return ((DataGridView)dataGridView).RowTemplate;
        }

        internal static void SetRowHeight(object dataGridViewRow, int value)
        {
            ((DataGridViewRow)dataGridViewRow).Height = value;
        }

        internal static void SetSelectionMode(object dataGridView, DataGridViewSelectionMode value)
        {
            ((DataGridView)dataGridView).SelectionMode = value;
        }

        internal static void SetSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        internal static void SetTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        internal static void AddCellDoubleClickHandler(object dataGridView, object handler)
        {
            ((DataGridView)dataGridView).CellDoubleClick += (DataGridViewCellEventHandler)handler;
        }

        internal static void AddUserDeletingRowHandler(object dataGridView, object handler)
        {
            ((DataGridView)dataGridView).UserDeletingRow += (DataGridViewRowCancelEventHandler)handler;
        }

        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetBackColor(object toolStrip, Color value)
        {
            ((ToolStrip)toolStrip).BackColor = value;
        }

        internal static void SetGripStyle(object toolStrip, ToolStripGripStyle value)
        {
            ((ToolStrip)toolStrip).GripStyle = value;
        }

        internal static object GetItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static void AddToolStripItems(object toolStripItemCollection, object items)
        {
            ((ToolStripItemCollection)toolStripItemCollection).AddRange((ToolStripItem[])items);
        }

        internal static void SetLayoutStyle(object toolStrip, ToolStripLayoutStyle value)
        {
            ((ToolStrip)toolStrip).LayoutStyle = value;
        }

        internal static void SetText(object control, object value)
        {
            ((Control)control).Text = (string)value;
        }

        /// <summary>
        /// Pixels of this color in a button's image are drawn as transparent.
        /// </summary>
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        internal static void SetImageTransparentColor(object toolStripItem, Color value)
        {
            ((ToolStripItem)toolStripItem).ImageTransparentColor = value;
        }

        internal static void SetItemName(object toolStripItem, object value)
        {
            ((ToolStripItem)toolStripItem).Name = (string)value;
        }

        internal static void SetItemSize(object toolStripItem, Size value)
        {
            ((ToolStripItem)toolStripItem).Size = value;
        }

        internal static void SetItemText(object toolStripItem, object value)
        {
            ((ToolStripItem)toolStripItem).Text = (string)value;
        }

        internal static void AddItemClickHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).Click += (EventHandler)handler;
        }

        internal static void SetAutoScaleDimensions(object form, SizeF value)
        {
            ((ContainerControl)form).AutoScaleDimensions = value;
        }

        internal static void SetAutoScaleMode(object form, AutoScaleMode value)
        {
            ((ContainerControl)form).AutoScaleMode = value;
        }

        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// The form is cast to CCSkinMain, the base class of this form, so the property is set
        /// through that type.
        /// </summary>
        internal static void SetFormBorderStyle(object form, FormBorderStyle value)
        {
            ((CCSkinMain)form).FormBorderStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            // ResourceManager.GetObject returns null when the name is not found. SetIcon would
            // then assign a null icon.
            return ((ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetIcon(object form, object value)
        {
            ((Form)form).Icon = (Icon)value;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        internal static void SetFormName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        internal static void SetPadding(object form, Padding value)
        {
            ((CCSkinMain)form).Padding = value;
        }

        internal static void SetStartPosition(object form, FormStartPosition value)
        {
            ((Form)form).StartPosition = value;
        }

        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// With false, layout is not run here. It is run once in PerformControlLayout, which
        /// InitializeComponent calls right after this.
        /// </summary>
        internal static void ResumeToolStripLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void SetDataSource(object dataGridView, object value)
        {
            ((DataGridView)dataGridView).DataSource = value;
        }

        internal static object GetDataSet(object repository)
        {
            // Each call runs QueryAll once more. LoadData and InitializeData both read from its
            // result.
            return ((DataAccess.GoodsRepository)repository).QueryAll();
        }

        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        internal static object GetTableAt(object dataTableCollection, int index)
        {
            // The data set must hold at least one table, or the indexer throws for index 0.
            return ((DataTableCollection)dataTableCollection)[index];
        }

        internal static void SetBindingDataSource(object bindingSource, object value)
        {
            ((BindingSource)bindingSource).DataSource = value;
        }

        internal static void AutoResizeGridColumns(object dataGridView, DataGridViewAutoSizeColumnsMode value)
        {
            ((DataGridView)dataGridView).AutoResizeColumns(value);
        }

        internal static object GetColumns(object dataGridView)
        {
            return ((DataGridView)dataGridView).Columns;
        }

        internal static object GetColumnAt(object dataGridViewColumnCollection, int index)
        {
            // Throws ArgumentOutOfRangeException when the index is past the last column. This is
            // why LoadData needs at least five columns.
            return ((DataGridViewColumnCollection)dataGridViewColumnCollection)[index];
        }

        internal static void SetColumnVisible(object band, bool value)
        {
            ((DataGridViewBand)band).Visible = value;
        }

        internal static void SetHeaderText(object dataGridViewColumn, object value)
        {
            ((DataGridViewColumn)dataGridViewColumn).HeaderText = (string)value;
        }

        internal static void SetColumnWidth(object dataGridViewColumn, int value)
        {
            ((DataGridViewColumn)dataGridViewColumn).Width = value;
        }

        internal static object GetSelectedRows(object dataGridView)
        {
            return ((DataGridView)dataGridView).SelectedRows;
        }

        internal static int GetCount(object collection)
        {
            // DataGridViewSelectedRowCollection derives from BaseCollection, so this cast works
            // for SelectedRows.
            return ((BaseCollection)collection).Count;
        }

        internal static object GetSelectedRowAt(object dataGridViewSelectedRowCollection, int index)
        {
            return ((DataGridViewSelectedRowCollection)dataGridViewSelectedRowCollection)[index];
        }

        internal static object GetCells(object dataGridViewRow)
        {
            return ((DataGridViewRow)dataGridViewRow).Cells;
        }

        internal static object GetCellAt(object dataGridViewCellCollection, int index)
        {
            return ((DataGridViewCellCollection)dataGridViewCellCollection)[index];
        }

        internal static object GetCellValue(object dataGridViewCell)
        {
            return ((DataGridViewCell)dataGridViewCell).Value;
        }

        internal static object TrimString(object text)
        {
            // The callers pass the result of ToString on a cell value. The value must not be null,
            // since calling ToString on it would throw before this method runs.
            return ((string)text).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            // int.Parse throws FormatException for text that is not a number and OverflowException
            // for text outside the Int32 range.
            return int.Parse((string)text);
        }

        internal static DialogResult ShowFormDialog(object form)
        {
            // The dialog is modal and blocks until it closes. The caller then reads the
            // DialogResult to decide whether to reload.
            return ((Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirmation(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Same as ShowMessage, but also sets which button is the default.
            return MessageBox.Show((string)text, (string)caption, buttons, icon, defaultButton);
        }

        internal static bool DeleteGoods(object repository, int id)
        {
            // The bool from the repository's Delete is returned to the caller, which ignores it.
            return ((DataAccess.GoodsRepository)repository).Delete(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowError(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// This does the same as SetStartPosition. It is used for the editor form, not for this
        /// one.
        /// </summary>
        internal static void SetDialogStartPosition(object form, FormStartPosition value)
        {
            ((Form)form).StartPosition = value;
        }
    }
}
