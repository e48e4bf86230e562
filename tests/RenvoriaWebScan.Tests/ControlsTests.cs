/*
 * xUnit tests for the mapping controls, each run on a real, shown WinForms form. ClickableMenu
 * gives every test a filled ExportValuesMenu. Drop-down entries are clicked with PerformClick, and
 * top-level items through OnItemClicked. Host docks a control in a shown form, Raise and Press
 * call the protected On methods by reflection to stand in for input, and Answer handles a dialog
 * while it is open. All test classes join the WinForms collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENVORIA.SharedComponent.CustomMapping;
using Xunit;

namespace RenvoriaWebScan.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time and never beside other collections. Shown forms,
    /// focus and Application.OpenForms, which Answer searches, are shared by the whole process.
    /// </summary>
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection
    {
    }

    /// <summary>
    /// Raises the menu's ItemClicked as WinForms does when a top-level item is clicked.
    /// </summary>
    public class ClickableMenu : ExportValuesMenu
    {
        public ClickableMenu() : base(new Container())
        {
            // Invoice sits at index 0 and Date at index 1, the positions that IndexField reads;
            // each other submenu gets one added entry.
            BuildDocIndexFieldsMenu(new Collection<string> { "Invoice", "Date" });
            AddBatchValueDropDownItems("BatchName", "Batch Name");
            AddSystemValueDropDownItems("User", "User");
            AddDocValueDropDownItems("PageCount", "Page Count");
            BuildStepsHistoryMenu(new Collection<string> { "Scan" });
        }

        public void Click(ToolStripItem item)
        {
            OnItemClicked(new ToolStripItemClickedEventArgs(item));
        }

        public ToolStripItem IndexField(int index)
        {
            return docIndexFieldsToolStripMenuItem.DropDownItems[index];
        }
    }

    [Collection("WinForms")]
    public class ControlsTests
    {
        internal static Form Host(Control control)
        {
            // Showing the form creates the window handles, so focus, keys and edits behave as on
            // screen. The caller disposes the form with using, which disposes the docked control
            // too.
            var form = new Form();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        [Fact]
        public void SourceFieldDisplayedTextParsesBackToItsTypeAndName()
        {
            var fields = new[]
            {
                new SourceField("Batch", "Batch", SourceFieldType.BatchValue),
                new SourceField("Var", "Var", SourceFieldType.DocVariable),
                new SourceField("Invoice", "Invoice", SourceFieldType.DocIndexField),
                new SourceField("User", "User", SourceFieldType.System),
                new SourceField("Scan", "Scan", SourceFieldType.StepHistory),
                new SourceField("a&nbsp;b", "", SourceFieldType.TextConstant)
            };

            // Each type has its own marks, and a constant shows &nbsp; as a space. The one-string
            // constructor must give back the type, the display name (empty for the constant) and
            // the same text.
            Assert.Equal(new[] { "<Batch>", "{$Var}", "{Invoice}", "[User]", "<$Scan>", "a b" }, fields.Select(f => f.GetDisplayedText()));
            foreach (var field in fields)
            {
                var parsed = new SourceField(field.GetDisplayedText());
                Assert.Equal(field.Type, parsed.Type);
                Assert.Equal(field.DisplayName, parsed.DisplayName);
                Assert.Equal(field.GetDisplayedText(), parsed.GetDisplayedText());
            }
        }

        [Fact]
        public void FoldersSettingDisplaysRootThenOneSegmentPerLevel()
        {
            var setting = new CustomFoldersSetting { RootFolder = "Out" };
            var first = new FolderSetting();
            first.ListExportValueSetting.Add(new SourceField("A", "A", SourceFieldType.TextConstant));
            var second = new FolderSetting();
            second.ListExportValueSetting.Add(new SourceField("Invoice", "Invoice", SourceFieldType.DocIndexField));
            second.ListExportValueSetting.Add(new SourceField("-x", "-x", SourceFieldType.TextConstant));
            setting.Folders.Add(first);
            setting.Folders.Add(second);

            // The root comes first, then a slash before each level, and the fields within a level
            // run together: Out, /A, /{Invoice}-x.
            Assert.Equal("Out/A/{Invoice}-x", setting.BuildStringDisplay());
        }

        [Fact]
        public void ValueMappingTakesAPickedValueAndTheMenuDeleteClearsIt()
        {
            var mapping = new ExportValueMapping();
            var menu = new ClickableMenu();
            var counts = new List<int>();
            var types = new List<ExportValuesMenuType>();
            using (Host(mapping))
            {
                mapping.CustomContextMenu = menu;
                mapping.ExportValueMappingChanged += () => counts.Add(mapping.GetItemMappings().Count);
                menu.CustomMenuItemClicked += (sender, e) => types.Add(((ExportValuesMenuItemInfo)e.ClickedItem.Tag).MenuType);
                var grid = (DataGridView)mapping.Controls["dgMapping"];
                var mapped = new MappingItem { TargetField = new TargetField("Title", "Title"), SourceField = new SourceField("Invoice", "Invoice", SourceFieldType.DocIndexField) };
                mapping.FillUIWithSetting(new Collection<string> { "Title", "Author", "Pages" }, new Collection<MappingItem> { mapped });

                // Rows 0 to 2 are Title, Author and Pages, and only Title starts mapped. Scan into
                // Author makes 2 mappings, PageCount into Pages makes 3, and Delete on Title makes
                // 2 and empties its cell, hence the counts 2, 3, 2. PageCount sits at index 1 of
                // the document values drop-down.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                menu.stepsHistoryToolStripMenuItem.DropDownItems[0].PerformClick();
                grid.CurrentCell = grid.Rows[2].Cells[1];
                menu.docValuesToolStripMenuItem.DropDownItems[1].PerformClick();
                var afterPick = mapping.GetItemMappings();
                grid.CurrentCell = grid.Rows[0].Cells[1];
                menu.Click(menu.deleteMenuToolStripMenuItem);
                var afterDelete = mapping.GetItemMappings();

                Assert.Equal(new[] { "Title", "Author", "Pages" }, afterPick.Select(m => m.TargetField.StaticName));
                Assert.Equal(SourceFieldType.StepHistory, afterPick[1].SourceField.Type);
                Assert.Equal("<$Scan>", grid.Rows[1].Cells[1].Value);
                Assert.Equal("PageCount", afterPick[2].SourceField.StaticName);
                Assert.Equal(new[] { "Author", "Pages" }, afterDelete.Select(m => m.TargetField.StaticName));
                Assert.Equal("", grid.Rows[0].Cells[1].Value);
                Assert.Equal(new[] { 2, 3, 2 }, counts);

                // An edit of an empty cell left without typing leaves the Delete key working.
                grid.BeginEdit(false);
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[1].Cells[1];
                // Delete reaches the grid through OnKeyUp and clears Author, which leaves only
                // Pages and a count of 1.
                Raise(grid, "OnKeyUp", new KeyEventArgs(Keys.Delete));
                Assert.Equal("Pages", Assert.Single(mapping.GetItemMappings()).TargetField.StaticName);
                Assert.Equal(1, counts.Last());

                // These picks only have their menu types checked: types holds one entry per click,
                // in click order, and includes the Delete raised through ItemClicked.
                menu.batchValuesToolStripMenuItem.DropDownItems[1].PerformClick();
                menu.systemValuesToolStripMenuItem.DropDownItems[0].PerformClick();
                Assert.Equal(new[] { ExportValuesMenuType.BatchValue, ExportValuesMenuType.DocValue, ExportValuesMenuType.Delete, ExportValuesMenuType.BatchValue, ExportValuesMenuType.SystemValue }, types.ToArray());
            }
        }

        [Fact]
        public void FileNameInputInsertsMergesAndRemovesValues()
        {
            var input = new CustomFileNameInput();
            var menu = new ClickableMenu();
            int changes = 0;
            input.FileNameFormatChanged += () => changes++;
            using (Host(input))
            {
                input.CustomContextMenu = menu;
                var box = (TextBox)input.Controls["txtFileNameFormat"];
                input.FillUIWithSetting(new Collection<SourceField> { new SourceField("ab", "ab", SourceFieldType.TextConstant) });

                // The caret at 1 splits the constant ab, so the Invoice pick leaves three fields:
                // a, {Invoice}, b.
                box.SelectionStart = 1;
                menu.IndexField(0).PerformClick();
                Assert.Equal("a{Invoice}b", box.Text);
                Assert.Equal(3, input.ListExportValueSetting.Count);

                // Typing x at 0 joins the constant a, making xa, and the count stays at three.
                box.Select(0, 0);
                box.SelectedText = "x";
                Assert.Equal("xa{Invoice}b", box.Text);
                Assert.Equal("xa", input.ListExportValueSetting[0].StaticName);
                Assert.Equal(3, input.ListExportValueSetting.Count);

                // Deleting only the { of {Invoice} drops the whole field, and the constants xa and
                // b merge into xab. Three changes fired, one per edit.
                box.Select(2, 1);
                box.SelectedText = "";
                Assert.Equal("xab", box.Text);
                Assert.Equal(SourceFieldType.TextConstant, Assert.Single(input.ListExportValueSetting).Type);
                Assert.Equal(3, changes);

                // A selection replaced by one character less or more is undone like any other
                // multi-character edit.
                box.Select(0, 2);
                box.SelectedText = "y";
                Assert.Equal("xab", box.Text);
                box.Select(0, 2);
                box.SelectedText = "pqr";
                Assert.Equal("xab", box.Text);
                Assert.Equal("xab", Assert.Single(input.ListExportValueSetting).StaticName);
            }
        }

        [Fact]
        public void FoldersControlGivesBackTheSettingItWasGiven()
        {
            var control = new CustomFoldersSettingCtrl();
            var setting = new CustomFoldersSetting { RootFolder = "Out" };
            for (int i = 0; i < 2; i++)
            {
                var folder = new FolderSetting();
                folder.ListExportValueSetting.Add(new SourceField("Level" + i, "Level" + i, SourceFieldType.BatchValue));
                setting.Folders.Add(folder);
            }
            var menu = new ClickableMenu();
            using (Host(control))
            {
                control.InitGUID(setting);
                control.CustomContextMenu = menu;
                control.m_oTreeView.SelectedNode = control.m_oTreeView.Nodes[0];
                // The timer is armed before the double-click, so the dialog that opens gets the
                // Invoice pick and is accepted. Leaving the using block disposes the timer.
                using (Answer<CustomFolderSettingForm>(dialog =>
                {
                    menu.IndexField(0).PerformClick();
                    ((IButtonControl)dialog.AcceptButton).PerformClick();
                }))
                {
                    Raise(control.m_oTreeView, "OnDoubleClick", EventArgs.Empty);
                }

                var result = control.CustomFoldersSetting;

                // Nodes nest as root, level 0, level 1, so the third node down reads <Level1>.
                // Folders is compared element by element with the given ones.
                Assert.Equal("Out", result.RootFolder);
                Assert.Equal(setting.Folders, result.Folders);
                Assert.Equal("<Level1>", control.m_oTreeView.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.Equal("Out/<Level0>/<Level1>", result.BuildStringDisplay());
            }
        }

        [Fact]
        public void FolderSettingFormAnswersTheEditedSettingAndLetsGoOfTheMenu()
        {
            var menu = new ClickableMenu();
            var original = new FolderSetting();
            original.ListExportValueSetting.Add(new SourceField("A", "A", SourceFieldType.TextConstant));
            var form = new CustomFolderSettingForm();
            form.InitGUID(original, menu);
            form.Show();

            menu.IndexField(0).PerformClick();
            ((IButtonControl)form.AcceptButton).PerformClick();
            form.Close();
            // A second form on the same menu takes the Date pick and is cancelled. The asserts
            // show the first form's setting without Date and the original still holding one field.
            var later = new CustomFolderSettingForm();
            later.InitGUID(null, menu);
            later.Show();
            menu.IndexField(1).PerformClick();
            ((IButtonControl)later.CancelButton).PerformClick();
            later.Close();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(form.SettingChanged);
            Assert.Equal(new[] { "A", "{Invoice}" }, form.Setting.ListExportValueSetting.Select(f => f.GetDisplayedText()));
            Assert.Single(original.ListExportValueSetting);
            Assert.Equal(DialogResult.Cancel, later.DialogResult);
        }

        /// <summary>
        /// Raises the event through its On method, as WinForms does for the control with the focus.
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // Invoke dispatches to any override, so the control's own handling runs. An unknown
            // method name makes GetMethod return null, and the call then throws.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        internal static void Press(Control control, Keys key)
        {
            // Only KeyDown is raised; a test that needs KeyUp calls Raise itself.
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Answers the next open dialog of type T from a timer, as a user would while it is shown.
        /// </summary>
        internal static Timer Answer<T>(Action<T> answer) where T : Form
        {
            // This WinForms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal dialog's loop. Every 100 ms it looks for an open T, and it stops
            // before answering so the answer runs once.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void RichTextBoxDeleteRemovesTheWholeItem()
        {
            var box = new CustomRichTextBox();
            using (Host(box))
            {
                box.FillItems(new Collection<string> { "Ann", "Bob", "Cid" });
                // The text reads Ann; Bob; Cid, so position 6 lies inside Bob. Delete removes Bob
                // together with its separator.
                box.SelectionStart = 6;

                Press(box, Keys.Delete);

                Assert.Equal("Ann; Cid", box.Text);
                Assert.Equal(new[] { "Ann", "Cid" }, box.SelectedItems);
            }
        }
    }
}
