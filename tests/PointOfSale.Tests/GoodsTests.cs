/*
 * Drives the goods screens and the data helpers against the fresh folder that FreshDatabase gives
 * each test. Products are saved through GoodsEditForm as a user would, then read back through
 * GoodsRepository, RecordsForm's grid or DatabaseHelper. Private controls and handlers are reached
 * by name through FormAccess, so renaming them breaks these tests. Each test starts with no goods
 * rows, and the row counts and the first id of 1 depend on that.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using Eldano.Model;
using GoodsEditor;
using RecordManagement;
using SettingsStorage;
using Xunit;
using static PointOfSale.Tests.FormAccess;

namespace PointOfSale.Tests
{
    public class GoodsTests : FreshDatabase
    {
        /// <summary>
        /// Fills GoodsEditForm's boxes and presses OK, as a person would; returns the new row's id.
        /// </summary>
        private static int SaveThroughForm(GoodsEditForm form, string name, string price)
        {
            Field<TextBox>(form, "txtName").Text = name;
            Field<TextBox>(form, "txtPrice").Text = price;
            Invoke(form, "btnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The name is quoted straight into the condition, so the names used here hold no
            // quote. The first match's id is returned, so names must be unique within a test.
            DataTable table = new GoodsRepository().QueryDataSet("goodName='" + name + "'").Tables[0];
            return Convert.ToInt32(table.Rows[0]["goodID"]);
        }

        [Fact]
        public void GoodsAddedThroughTheEditFormAreListedByTheRecordsForm()
        {
            // The form is disposed after saving, so RecordsForm must read the row back from the
            // database.
            using (GoodsEditForm form = new GoodsEditForm())
                SaveThroughForm(form, "Green tea", "2.5");

            using (RecordsForm records = new RecordsForm())
            {
                // The grid is read right after Show, so the rows are expected to be loaded by
                // then.
                records.Show();
                DataGridView grid = Field<DataGridView>(records, "dataGridView");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Green tea", grid.Rows[0].Cells[1].Value);
                Assert.Equal(2.5, Convert.ToDouble(grid.Rows[0].Cells[2].Value));
                // Of columns 0 to 4, only 1 and 2 are expected to be visible: the name and price
                // cells checked above.
                Assert.Equal(new[] { false, true, true, false, false }, new[] { 0, 1, 2, 3, 4 }.Select(i => grid.Columns[i].Visible));
                Assert.Equal(200, grid.Columns[1].Width);
            }
        }

        [Fact]
        public void EditingGoodsChangesNameAndPriceAndKeepsTheCreationDate()
        {
            int id;
            using (GoodsEditForm form = new GoodsEditForm())
                id = SaveThroughForm(form, "Coffee", "3");
            Goods before = new GoodsRepository().GetById(id);

            // The id constructor loads the stored product, so the name box shows "Coffee" before
            // it is overwritten.
            using (GoodsEditForm form = new GoodsEditForm(id))
            {
                Assert.Equal("Coffee", Field<TextBox>(form, "txtName").Text);
                // Saving in edit mode must keep the same id rather than add a row; the count of 1
                // below confirms no second row.
                Assert.Equal(id, SaveThroughForm(form, "Espresso", "4.25"));
            }

            Goods after = new GoodsRepository().GetById(id);
            Assert.Equal("Espresso", after.goodName);
            Assert.Equal(4.25, after.goodPrice);
            // An edit must leave createDate as it was first stored.
            Assert.Equal(before.createDate, after.createDate);
            Assert.Equal(1, new GoodsRepository().QueryAll().Tables[0].Rows.Count);
        }

        [Fact]
        public void DeletingTheLastListedGoodsAsTheRecordsFormDoesRemovesThemAndReloads()
        {
            int id;
            using (GoodsEditForm form = new GoodsEditForm())
                SaveThroughForm(form, "Bun", "1");
            using (GoodsEditForm form = new GoodsEditForm())
                id = SaveThroughForm(form, "Cake", "5");

            using (RecordsForm records = new RecordsForm())
            {
                records.Show();
                DataGridView grid = Field<DataGridView>(records, "dataGridView");
                // Selects the last listed row, as a user would before deleting.
                grid.CurrentCell = grid.Rows[1].Cells[1];

                // DeleteGoods is static and takes the form's private repository, so the delete is
                // called directly instead of through a button.
                Assert.True(RecordsForm.DeleteGoods(Field<object>(records, "goodsRepository"), id));
                // An empty array is passed because LoadData takes no arguments; Invoke's default
                // would pass a sender and event args.
                Invoke(records, "LoadData", new object[0]);

                Assert.Equal(1, grid.Rows.Count);
            }
            Assert.Null(new GoodsRepository().GetById(id));
        }

        [Fact]
        public void NextIdIsTheLargestPlusOneAndOneForAnEmptyTable()
        {
            GoodsRepository goods = new GoodsRepository();
            // On an empty table max() yields NULL, DataConverter turns DBNull into null, and
            // GetMaxId returns 1.
            Assert.Equal(1, DatabaseHelper.GetMaxId("goodID", "goods"));

            goods.Add(new Goods { goodName = "Milk", goodPrice = 1 });
            int last = goods.Add(new Goods { goodName = "Bread", goodPrice = 2 });

            // For example, with ids 1 and 2 stored, max is 2 and GetMaxId gives 3, which is last +
            // 1.
            Assert.Equal(last + 1, DatabaseHelper.GetMaxId("goodID", "goods"));
        }

        [Fact]
        public void ExistsIsTrueOnlyForACountAboveZeroAndKeepsTheRow()
        {
            GoodsRepository goods = new GoodsRepository();
            int id = goods.Add(new Goods { goodName = "Milk", goodPrice = 1 });
            string sql = "select count(1) from goods where goodID=@goodID";

            Assert.True(DatabaseHelper.Exists(sql, new[] { new SQLiteParameter("@goodID", DbType.Int32) { Value = id } }));
            // No row has id + 1, so the count is 0 and Exists is false.
            Assert.False(DatabaseHelper.Exists(sql, new[] { new SQLiteParameter("@goodID", DbType.Int32) { Value = id + 1 } }));
            // Exists only reads, so the row is still there afterwards.
            Assert.True(goods.ContainsId(id));
            Assert.NotNull(goods.GetById(id));
        }
    }
}
