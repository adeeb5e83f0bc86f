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
        /// Controls and the repository are held as object and cast at each use in the static
        /// helpers below. A wrong type surfaces as InvalidCastException only at the point of use.
        /// </summary>
        private object bindingSource;

        private object goodsRepository;

        private object dataGridView;

        private object separator1;

        private object separator2;

        private object addButton;

        private object deleteButton;

        private object editButton;

        private object components;

        private object toolStrip;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecordsForm()
        {
            // Startup tasks run first, before this form's own setup or any control is created.
            RunStartupTasks();
            // Controls and the binding source must exist before InitializeData binds the grid and
            // loads rows.
            this.InitializeComponent();
            this.InitializeData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_CellDoubleClick(object o, DataGridViewCellEventArgs ai)
        {
            this.EditSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridView_UserDeletingRow(object o, DataGridViewRowCancelEventArgs ai)
        {
            this.DeleteSelected();
            // Cancelling stops the grid from removing the row by itself. Removal only happens
            // through DeleteSelected and the reload that follows, so a declined confirmation
            // leaves the row in place.
            SetCancel(ai, true);
        }

        /// <summary>
        /// The BeginInit/EndInit and SuspendLayout/ResumeLayout calls must stay paired. Property
        /// changes made between them are applied together when the matching End or Resume call
        /// runs.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeData()
        {
            this.goodsRepository = new DataAccess.GoodsRepository();
            // Mono's grid makes its columns only when bound to a source that already has them.
            SetBindingDataSource(this.bindingSource, GetTableAt(GetTables(GetDataSet(this.goodsRepository)), 0));
            // The grid is bound once, to the binding source. Later reloads only swap the binding
            // source's table, so the grid stays bound across refreshes.
            SetDataSource(this.dataGridView, this.bindingSource);
            this.LoadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadData()
        {
            DataSet dataSet = (DataSet)GetDataSet(this.goodsRepository);
            // Mono's grid keeps its current row while the table is swapped; clearing the source
            // first stops a shorter table from leaving it past the last row.
            SetBindingDataSource(this.bindingSource, null);
            // Only the first table of the returned data set is shown. The column indexes below
            // assume that table has at least five columns; with fewer, the indexer throws
            // ArgumentOutOfRangeException.
            SetBindingDataSource(this.bindingSource, GetTableAt(GetTables(dataSet), 0));
            // This runs before the fixed widths, so columns 1 and 2 end up at 200 and 120 whatever
            // their content measured.
            AutoResizeGridColumns(this.dataGridView, DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
            // Column 0 is hidden but still present in each row's Cells. EditSelected and
            // DeleteSelected read the record id from it.
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 0), false);
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 3), false);
            SetColumnVisible(GetColumnAt(GetColumns(this.dataGridView), 4), false);
            SetHeaderText(GetColumnAt(GetColumns(this.dataGridView), 1), StringTable.ColumnNameLookup.zeRtRU3Y2L(7892));
            SetColumnWidth(GetColumnAt(GetColumns(this.dataGridView), 1), 200);
            SetHeaderText(GetColumnAt(GetColumns(this.dataGridView), 2), StringTable.ColumnNameLookup.zeRtRU3Y2L(7912));
            SetColumnWidth(GetColumnAt(GetColumns(this.dataGridView), 2), 120);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditSelected()
        {
            // Exactly one selected row is required. With none or with several, a message is shown
            // and no editor opens.
            bool o = GetCount(GetSelectedRows(this.dataGridView)) == 1;
            if (!o)
            {
                ShowMessage(StringTable.ColumnNameLookup.zeRtRU3Y2L(7932), StringTable.ColumnNameLookup.zeRtRU3Y2L(7238), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The id is the first cell's value as text, trimmed and then parsed. A null value
            // makes ToString throw NullReferenceException, and non-integer text makes int.Parse
            // throw FormatException.
            GoodsEditor.GoodsEditForm editForm = new GoodsEditor.GoodsEditForm(ParseInt(TrimString(GetCellValue(GetCellAt(GetCells(GetSelectedRowAt(GetSelectedRows(this.dataGridView), 0)), 0)).ToString())));
            // The list is reloaded only when the editor reports OK. Any other result leaves the
            // grid as it was.
            if (ShowFormDialog(editForm) == DialogResult.OK)
            {
                this.LoadData();
            }
            editForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelected()
        {
            // At least one row must be selected. Unlike editing, several rows are allowed here.
            bool hasSelection = GetCount(GetSelectedRows(this.dataGridView)) > 0;
            if (!hasSelection)
            {
                ShowError(StringTable.ColumnNameLookup.zeRtRU3Y2L(8000));
                return;
            }
            // Button2 (No) is the default button, so pressing Enter on the prompt does not delete.
            bool confirmed = ShowConfirmation(StringTable.ColumnNameLookup.zeRtRU3Y2L(7956), StringTable.ColumnNameLookup.zeRtRU3Y2L(7988), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if (!confirmed)
            {
                return;
            }
            // The selection is read again on every pass. It stays stable during the loop because
            // the grid is not reloaded until every delete has been issued.
            for (int i = 0; i < GetCount(GetSelectedRows(this.dataGridView)); i++)
            {
                // This deletes by id through the repository's Delete. Its bool result is not
                // checked, so one failed delete does not stop the rest. Parsing follows the same
                // rules as in EditSelected.
                HasRowAt(this.goodsRepository, ParseInt(TrimString(GetCellValue(GetCellAt(GetCells(GetSelectedRowAt(GetSelectedRows(this.dataGridView), i)), 0)).ToString())));
            }
            // A single reload runs after all deletes, rather than one per row.
            this.LoadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddButton_Click(object o, EventArgs ai)
        {
            GoodsEditor.GoodsEditForm editForm = new GoodsEditor.GoodsEditForm();
            // The new-record dialog is centred on this form. Edit dialogs keep their own start
            // position.
            SetDialogStartPosition(editForm, FormStartPosition.CenterParent);
            if (ShowFormDialog(editForm) == DialogResult.OK)
            {
                this.LoadData();
            }
            editForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteButton_Click(object o, EventArgs ai)
        {
            this.DeleteSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditButton_Click(object o, EventArgs ai)
        {
            this.EditSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecordsForm_Load(object o, EventArgs ai)
        {
            // Mono's grid makes its columns again as the form loads, so they are laid out again.
            this.LoadData();
        }

        internal static void RunStartupTasks()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }

        internal static void SetCancel(object o, bool ai)
        {
            ((CancelEventArgs)o).Cancel = ai;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle o)
        {
            return Type.GetTypeFromHandle(o);
        }

        internal static void BeginInitialize(object o)
        {
            ((ISupportInitialize)o).BeginInit();
        }

        internal static void SuspendToolStripLayout(object o)
        {
            ((Control)o).SuspendLayout();
        }

        internal static void SuspendFormLayout(object o)
        {
            ((Control)o).SuspendLayout();
        }

        internal static void SetAllowUserToAddRows(object o, bool ai)
        {
            ((DataGridView)o).AllowUserToAddRows = ai;
        }

        internal static void SetColumnHeadersHeightSizeMode(object o, DataGridViewColumnHeadersHeightSizeMode ai)
        {
            ((DataGridView)o).ColumnHeadersHeightSizeMode = ai;
        }

        internal static void SetDock(object o, DockStyle ai)
        {
            ((Control)o).Dock = ai;
        }

        internal static void SetLocation(object o, Point ai)
        {
            ((Control)o).Location = ai;
        }

        internal static void SetControlName(object o, object ai)
        {
            ((Control)o).Name = (string)ai;
        }

        internal static void SetReadOnly(object o, bool ai)
        {
            ((DataGridView)o).ReadOnly = ai;
        }

        internal static object GetRowTemplate(object o)
        {
            // The template's height applies to rows the grid creates afterwards, which includes
            // every row produced by a reload.
            return ((DataGridView)o).RowTemplate;
        }

        internal static void SetRowHeight(object o, int ai)
        {
            ((DataGridViewRow)o).Height = ai;
        }

        internal static void SetSelectionMode(object o, DataGridViewSelectionMode ai)
        {
            ((DataGridView)o).SelectionMode = ai;
        }

        internal static void SetSize(object o, Size ai)
        {
            ((Control)o).Size = ai;
        }

        internal static void SetTabIndex(object o, int ai)
        {
            ((Control)o).TabIndex = ai;
        }

        internal static void AddCellDoubleClickHandler(object o, object ai)
        {
            ((DataGridView)o).CellDoubleClick += (DataGridViewCellEventHandler)ai;
        }

        internal static void AddUserDeletingRowHandler(object o, object ai)
        {
            ((DataGridView)o).UserDeletingRow += (DataGridViewRowCancelEventHandler)ai;
        }

        internal static void SetAutoSize(object o, bool ai)
        {
            ((Control)o).AutoSize = ai;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetBackColor(object o, Color ai)
        {
            ((ToolStrip)o).BackColor = ai;
        }

        internal static void SetGripStyle(object o, ToolStripGripStyle ai)
        {
            ((ToolStrip)o).GripStyle = ai;
        }

        internal static object GetItems(object o)
        {
            return ((ToolStrip)o).Items;
        }

        internal static void AddToolStripItems(object o, object ai)
        {
            ((ToolStripItemCollection)o).AddRange((ToolStripItem[])ai);
        }

        internal static void SetLayoutStyle(object o, ToolStripLayoutStyle ai)
        {
            ((ToolStrip)o).LayoutStyle = ai;
        }

        internal static void SetText(object o, object ai)
        {
            ((Control)o).Text = (string)ai;
        }

        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        internal static void SetImageTransparentColor(object o, Color ai)
        {
            ((ToolStripItem)o).ImageTransparentColor = ai;
        }

        internal static void SetItemName(object o, object ai)
        {
            ((ToolStripItem)o).Name = (string)ai;
        }

        internal static void SetItemSize(object o, Size ai)
        {
            ((ToolStripItem)o).Size = ai;
        }

        internal static void SetItemText(object o, object ai)
        {
            ((ToolStripItem)o).Text = (string)ai;
        }

        internal static void AddItemClickHandler(object o, object ai)
        {
            ((ToolStripItem)o).Click += (EventHandler)ai;
        }

        internal static void SetAutoScaleDimensions(object o, SizeF ai)
        {
            ((ContainerControl)o).AutoScaleDimensions = ai;
        }

        internal static void SetAutoScaleMode(object o, AutoScaleMode ai)
        {
            ((ContainerControl)o).AutoScaleMode = ai;
        }

        internal static void SetClientSize(object o, Size ai)
        {
            ((Form)o).ClientSize = ai;
        }

        internal static object GetControls(object o)
        {
            return ((Control)o).Controls;
        }

        internal static void AddControl(object o, object ai)
        {
            ((Control.ControlCollection)o).Add((Control)ai);
        }

        internal static void SetFormBorderStyle(object o, FormBorderStyle ai)
        {
            ((CCSkinMain)o).FormBorderStyle = ai;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object o, object ai)
        {
            return ((ResourceManager)o).GetObject((string)ai);
        }

        internal static void SetIcon(object o, object ai)
        {
            ((Form)o).Icon = (Icon)ai;
        }

        internal static void SetMaximizeBox(object o, bool ai)
        {
            ((Form)o).MaximizeBox = ai;
        }

        internal static void SetMinimizeBox(object o, bool ai)
        {
            ((Form)o).MinimizeBox = ai;
        }

        internal static void SetFormName(object o, object ai)
        {
            ((Control)o).Name = (string)ai;
        }

        internal static void SetPadding(object o, Padding ai)
        {
            ((CCSkinMain)o).Padding = ai;
        }

        internal static void SetStartPosition(object o, FormStartPosition ai)
        {
            ((Form)o).StartPosition = ai;
        }

        internal static void AddLoadHandler(object o, object ai)
        {
            ((Form)o).Load += (EventHandler)ai;
        }

        internal static void EndInitialize(object o)
        {
            ((ISupportInitialize)o).EndInit();
        }

        internal static void ResumeToolStripLayout(object o, bool ai)
        {
            ((Control)o).ResumeLayout(ai);
        }

        internal static void PerformControlLayout(object o)
        {
            ((Control)o).PerformLayout();
        }

        internal static void ResumeFormLayout(object o, bool ai)
        {
            ((Control)o).ResumeLayout(ai);
        }

        internal static void SetDataSource(object o, object ai)
        {
            ((DataGridView)o).DataSource = ai;
        }

        internal static object GetDataSet(object o)
        {
            return ((DataAccess.GoodsRepository)o).QueryAll();
        }

        internal static object GetTables(object o)
        {
            return ((DataSet)o).Tables;
        }

        internal static object GetTableAt(object o, int ai)
        {
            return ((DataTableCollection)o)[ai];
        }

        internal static void SetBindingDataSource(object o, object ai)
        {
            ((BindingSource)o).DataSource = ai;
        }

        internal static void AutoResizeGridColumns(object o, DataGridViewAutoSizeColumnsMode ai)
        {
            ((DataGridView)o).AutoResizeColumns(ai);
        }

        internal static object GetColumns(object o)
        {
            return ((DataGridView)o).Columns;
        }

        internal static object GetColumnAt(object o, int ai)
        {
            return ((DataGridViewColumnCollection)o)[ai];
        }

        internal static void SetColumnVisible(object o, bool ai)
        {
            ((DataGridViewBand)o).Visible = ai;
        }

        internal static void SetHeaderText(object o, object ai)
        {
            ((DataGridViewColumn)o).HeaderText = (string)ai;
        }

        internal static void SetColumnWidth(object o, int ai)
        {
            ((DataGridViewColumn)o).Width = ai;
        }

        internal static object GetSelectedRows(object o)
        {
            return ((DataGridView)o).SelectedRows;
        }

        /// <summary>
        /// DataGridViewSelectedRowCollection derives from BaseCollection, so this cast holds for
        /// the SelectedRows values passed in.
        /// </summary>
        internal static int GetCount(object o)
        {
            return ((BaseCollection)o).Count;
        }

        internal static object GetSelectedRowAt(object o, int ai)
        {
            return ((DataGridViewSelectedRowCollection)o)[ai];
        }

        internal static object GetCells(object o)
        {
            return ((DataGridViewRow)o).Cells;
        }

        internal static object GetCellAt(object o, int ai)
        {
            return ((DataGridViewCellCollection)o)[ai];
        }

        internal static object GetCellValue(object o)
        {
            return ((DataGridViewCell)o).Value;
        }

        internal static object TrimString(object o)
        {
            return ((string)o).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object o)
        {
            // int.Parse throws FormatException for empty or non-numeric text, and
            // OverflowException for values outside the Int32 range.
            return int.Parse((string)o);
        }

        internal static DialogResult ShowFormDialog(object o)
        {
            return ((Form)o).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object o, object ai, MessageBoxButtons aj, MessageBoxIcon ak)
        {
            return MessageBox.Show((string)o, (string)ai, aj, ak);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirmation(object o, object ai, MessageBoxButtons aj, MessageBoxIcon ak, MessageBoxDefaultButton al)
        {
            return MessageBox.Show((string)o, (string)ai, aj, ak, al);
        }

        internal static bool HasRowAt(object o, int ai)
        {
            // The repository's Delete result is passed straight through.
            return ((DataAccess.GoodsRepository)o).Delete(ai);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowError(object o)
        {
            return MessageBox.Show((string)o);
        }

        internal static void SetDialogStartPosition(object o, FormStartPosition ai)
        {
            ((Form)o).StartPosition = ai;
        }
    }
}
