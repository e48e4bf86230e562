/*
 * Builds and runs one WinForms window that shows the mapping controls filled with sample data. The
 * file-name input, the value-mapping grid and the folder tree each get their own menu from
 * BuildMenu, and all three menus hold the same sample fields. AddLabelled stacks the controls
 * under captions from top to bottom, in the order they are added. The item box and the grid's menu
 * need Mono workarounds: the box is filled once the form is shown, and a button opens the menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENVORIA.SharedComponent.CustomMapping;

namespace ControlsExample
{
    /// <summary>
    /// One form with the mapping controls, each bound to its own value menu.
    /// </summary>
    public static class Program
    {
        static readonly IContainer components = new Container();

        /// <summary>
        /// WinForms needs the UI thread in a single-threaded apartment for features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Visual styles only affect controls created after this call, so it has to come before
            // BuildForm.
            Application.EnableVisualStyles();
            Application.Run(BuildForm());
        }

        /// <summary>
        /// Delete is shown only where the control has a use for it: the value-mapping grid.
        /// </summary>
        static ExportValuesMenu BuildMenu(bool withDelete)
        {
            // Every menu shares the one static container.
            var menu = new ExportValuesMenu(components);
            menu.deleteMenuToolStripMenuItem.Visible = withDelete;
            // Every menu gets three index fields, two batch values, two system values, one
            // document value and three steps. The first string of each Add call becomes the static
            // name of the field that is picked, as the mapping test shows for PageCount.
            menu.BuildDocIndexFieldsMenu(new Collection<string> { "InvoiceNumber", "Customer", "Amount" });
            menu.AddBatchValueDropDownItems("BatchName", "Batch Name");
            menu.AddBatchValueDropDownItems("BatchId", "Batch Id");
            menu.AddSystemValueDropDownItems("UserName", "User Name");
            menu.AddSystemValueDropDownItems("Date", "Date");
            menu.AddDocValueDropDownItems("PageCount", "Page Count");
            menu.BuildStepsHistoryMenu(new Collection<string> { "Scan", "Review", "Export" });
            return menu;
        }

        static Form BuildForm()
        {
            var form = new Form { Text = "Mapping controls", ClientSize = new Size(640, 720) };
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            form.Controls.Add(layout);

            // The pattern starts as the constant text Invoice- followed by the InvoiceNumber index
            // field.
            var fileName = new CustomFileNameInput { CustomContextMenu = BuildMenu(false) };
            fileName.FillUIWithSetting(new Collection<SourceField>
            {
                new SourceField("Invoice-", "Invoice-", SourceFieldType.TextConstant),
                new SourceField("InvoiceNumber", "InvoiceNumber", SourceFieldType.DocIndexField)
            });

            // Three target fields are listed, and only Title starts mapped, to the Customer index
            // field.
            var mapping = new ExportValueMapping { Size = new Size(452, 120), CustomContextMenu = BuildMenu(true) };
            mapping.FillUIWithSetting(new Collection<string> { "Title", "Author", "Department" }, new Collection<MappingItem>
            {
                new MappingItem { TargetField = new TargetField("Title", "Title"), SourceField = new SourceField("Customer", "Customer", SourceFieldType.DocIndexField) }
            });

            var folders = new CustomFoldersSettingCtrl { Size = new Size(452, 140), CustomContextMenu = BuildMenu(false) };
            var level = new FolderSetting();
            level.ListExportValueSetting.Add(new SourceField("BatchName", "Batch Name", SourceFieldType.BatchValue));
            // The setting has the root Exports and one level made of the Batch Name value, and
            // InitGUID loads it into the tree.
            var setting = new CustomFoldersSetting { RootFolder = "Exports" };
            setting.Folders.Add(level);
            folders.InitGUID(setting);

            var items = new CustomRichTextBox { Size = new Size(452, 40) };
            // Under Mono the underlines that mark the items hold only once the box is shown.
            form.Shown += (sender, e) => items.FillItems(new Collection<string> { "Invoices", "Receipts", "Contracts" });

            AddLabelled(layout, "File name pattern (button: value menu)", fileName);
            // Mono's DataGridView opens no column context menu on a right-click, so a button opens
            // the grid's menu for the selected cell.
            var values = new Button { Text = "Values...", AutoSize = true };
            // The offsets 0 and the button's height put the menu's corner at the button's lower
            // left edge, just below it.
            values.Click += (sender, e) => mapping.CustomContextMenu.Show(values, 0, values.Height);

            AddLabelled(layout, "Value mapping (select a value cell, then press Values...)", mapping);
            layout.Controls.Add(values);
            AddLabelled(layout, "Folders (right-click a node)", folders);
            AddLabelled(layout, "Items (Delete removes a whole item)", items);

            var users = new Collection<ADUser>
            {
                new ADUser { ID = "1", LoginName = "ann", Title = "Ann Smith" },
                new ADUser { ID = "2", LoginName = "joanne", Title = "Joanne Brown" },
                new ADUser { ID = "3", LoginName = "bob", Title = "Bob Stone" }
            };
            var people = new SelecPeopleOrGroup(users, MappingObjectType.User) { Width = 614 };
            AddLabelled(layout, "People (type names separated by ';', then press the check button)", people);

            var departments = new List<object>
            {
                new { Code = "FIN", Name = "Finance" },
                new { Code = "HR", Name = "Human Resources" },
                new { Code = "OPS", Name = "Operations" }
            };
            var item = new SelectItemControl { Size = new Size(501, 20) };
            // The same list serves as both sources. Name and Code are property names of the
            // anonymous objects, and HR is one of the Code values.
            item.InitControl(form, departments, departments, "Name", "Code", "HR");
            var itemValue = new Label { AutoSize = true, Text = "Value: " + item.Value };
            // The label reads the value once at build time and again on every ControlValuedChange,
            // so it follows the selection.
            item.ControlValuedChange += (sender, e) => itemValue.Text = "Value: " + item.Value;
            AddLabelled(layout, "Item (type to pick, or press the button to search)", item);
            layout.Controls.Add(itemValue);
            return form;
        }

        static void AddLabelled(Control parent, string text, Control control)
        {
            // The caption is added first so the top-down flow puts it above its control, and its
            // top margin of 10 sets each pair apart.
            parent.Controls.Add(new Label { Text = text, AutoSize = true, Margin = new Padding(3, 10, 3, 0) });
            parent.Controls.Add(control);
        }
    }
}
