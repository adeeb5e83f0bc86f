/*
 * A WinForms dialog that creates a new goods record or edits an existing one, depending on which
 * constructor is used. The id constructor loads the record through GoodsRepository and fills the
 * text boxes. OK checks the price, rejects a name held by another record, then adds or updates and
 * closes the dialog. editMode and currentGoods, set when the form is built, decide both the
 * duplicate query and which save runs.
 */
using CCWin;
using DataAccess;
using Eldano.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GoodsEditor
{
    internal partial class GoodsEditForm : CCSkinMain
    {
        Button btnCancel;
        Button btnOK;
        GoodsRepository goodsRepository;
        EditMode editMode;
        Goods currentGoods;
        int goodsId;
        Label labelName;
        Label labelPrice;
        TextBox txtName;
        TextBox txtPrice;

        public GoodsEditForm()
        {
            InitializeComponent();
            InitializeAddMode();
        }
        public GoodsEditForm(int id)
        {
            InitializeComponent();
            goodsId = id;
            // Must follow InitializeComponent, because edit mode writes into txtName and txtPrice,
            // which exist only once that call has created them.
            InitializeEditMode();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and hands Cancel back to the caller.
            DialogResult = DialogResult.Cancel;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            string condition;
            bool notExists;
            Goods goods;
            try
            {
                // The parsed value is thrown away; this only tests that the price text is a
                // number. It is parsed again when the record is built.
                double.Parse(txtPrice.Text.Trim());
            }
            catch
            {
                MessageBox.Show("输入商品价格错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Doubling single quotes keeps a name such as O'Neil inside the SQL literal, as
            // O''Neil.
            string escapedName = txtName.Text.Trim().Replace("'", "''");
            // In edit mode the record's own goodID is excluded, so saving it under its unchanged
            // name is not reported as a duplicate.
            if (editMode == EditMode.Add)
                condition = "goodName='" + escapedName + "'";
            else
                condition = "goodName='" + escapedName + "' and goodID<>" + currentGoods.goodID;
            notExists = goodsRepository.QueryDataSet(condition).Tables[0].Rows.Count <= 0;
            if (!notExists)
            {
                MessageBox.Show("Goods " + txtName.Text.Trim() + " existed\r\nPlease input goods name again!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please input goods name!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            goods = new Goods();
            goods.goodName = txtName.Text.Trim();
            goods.goodPrice = double.Parse(txtPrice.Text.Trim());
            if (editMode == EditMode.Add)
            {
                goods.createDate = DateTime.Now;
                goods.modifyDate = DateTime.Now;
                goodsRepository.Add(goods);
            }
            else
            {
                goods.goodID = currentGoods.goodID;
                // An edit keeps the stored createDate and refreshes only modifyDate.
                goods.createDate = currentGoods.createDate;
                goods.modifyDate = DateTime.Now;
                goodsRepository.Update(goods);
            }
            DialogResult = DialogResult.OK;
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GoodsEditForm));
            labelName = new Label();
            txtName = new TextBox();
            labelPrice = new Label();
            txtPrice = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            labelName.AutoSize = true;
            labelName.Location = new Point(24, 38);
            labelName.Name = "labelName";
            labelName.Size = new Size(41, 12);
            labelName.TabIndex = 0;
            labelName.Text = "商品名:";
            txtName.Location = new Point(64, 33);
            txtName.Name = "txtName";
            txtName.Size = new Size(241, 21);
            txtName.TabIndex = 1;
            labelPrice.AutoSize = true;
            labelPrice.Location = new Point(24, 79);
            labelPrice.Name = "labelPrice";
            labelPrice.Size = new Size(41, 12);
            labelPrice.TabIndex = 2;
            labelPrice.Text = "商品价:";
            txtPrice.Location = new Point(64, 74);
            txtPrice.Name = "txtPrice";
            txtPrice.Size = new Size(241, 21);
            txtPrice.TabIndex = 3;
            btnOK.Location = new Point(142, 119);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            btnCancel.Location = new Point(232, 119);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(337, 161);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtPrice);
            Controls.Add(labelPrice);
            Controls.Add(txtName);
            Controls.Add(labelName);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoodsEditForm";
            StartPosition = FormStartPosition.CenterParent;
            Load += GoodsEditForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        private void InitializeAddMode()
        {
            editMode = EditMode.Add;
            Text = "Add goods";
            goodsRepository = new GoodsRepository();
        }
        private void InitializeEditMode()
        {
            Goods goods;
            editMode = EditMode.Edit;
            Text = "Edit goods";
            goodsRepository = new GoodsRepository();
            // Kept in currentGoods so that btnOK_Click can reuse its goodID and createDate.
            goods = goodsRepository.GetById(goodsId);
            currentGoods = goods;
            txtName.Text = goods.goodName;
            txtPrice.Text = goods.goodPrice.ToString();
        }
        private void GoodsEditForm_Load(object sender, EventArgs e) {}
    }
}
