/*
 * Drives the WinForms pickers in-process: the people picker that resolves typed names against
 * three fixed ADUser objects, the dialogs for a name with no match or with several, the
 * auto-complete text box, and the item selector built on it. Each control is placed on a form from
 * ControlsTests.Host, driven by setting text, clicking buttons or raising key events, and then
 * read back through its public members. The WinForms collection keeps these tests from running in
 * parallel with each other.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using RENVORIA.SharedComponent.CustomMapping;
using Xunit;

namespace RenvoriaWebScan.Tests
{
    [Collection("WinForms")]
    public class PickersTests
    {
        /// <summary>
        /// A new collection on each call, so no test sees objects that another test changed.
        /// </summary>
        static Collection<ADUser> Users()
        {
            return new Collection<ADUser>
            {
                new ADUser { ID = "1", LoginName = "ann", Title = "Ann" },
                new ADUser { ID = "2", LoginName = "jo", Title = "Joanne" },
                new ADUser { ID = "3", LoginName = "bob", Title = "Bob" }
            };
        }

        [Fact]
        public void PeoplePickerGivesTheUserOfANameWithOneMatchElseAPlaceholder()
        {
            var picker = new SelecPeopleOrGroup(Users(), MappingObjectType.User);
            using (ControlsTests.Host(picker))
            {
                // Expected: bob matches one user and returns it, while ann, which also occurs
                // inside the Title Joanne, and zed, which matches nothing, each come back as a
                // placeholder with ID -1 that carries the typed name.
                picker.FillUIWithSetting(new Collection<string> { "bob", "ann", "zed" });

                var users = picker.GetSelectedUsers();

                Assert.Equal(new[] { "3", "-1", "-1" }, users.Select(u => u.ID));
                // The placeholder fields are compared after Trim, so padding around the typed name
                // does not count.
                Assert.Equal("ann", users[1].LoginName.Trim());
                Assert.Equal("zed", users[2].Title.Trim());
            }

            // A name found by its login is kept as that user, though its Title is part of another.
            var lee = new ADUser { ID = "4", LoginName = "ann.lee", Title = "Ann" };
            // Here lee's Title, Ann, occurs inside Joanne, yet the exact login match must win.
            var byLogin = new SelecPeopleOrGroup(new Collection<ADUser> { lee, Users()[1] }, MappingObjectType.User);
            using (ControlsTests.Host(byLogin))
            {
                byLogin.FillUIWithSetting(new Collection<string> { "ann.lee" });

                Assert.Same(lee, Assert.Single(byLogin.GetSelectedUsers()));
            }
        }

        [Fact]
        public void PeoplePickerCheckUnderlinesNamesThatMatchOneUserAndReportsTheChange()
        {
            var picker = new SelecPeopleOrGroup(Users(), MappingObjectType.User);
            using (ControlsTests.Host(picker))
            {
                // Child controls are found by their Name, so renaming them in the designer breaks
                // this test.
                var box = (RichTextBox)picker.Controls["txtSelectedAccount"];
                box.Text = "bob; jo";
                int changes = 0;
                picker.ControlValuedChange += (sender, e) => changes++;

                ((Button)picker.Controls["btnCheck"]).PerformClick();

                // Check replaces each resolved name with the user's Title followed by ' ;', so jo
                // becomes Joanne.
                Assert.Equal("Bob ; Joanne ;", box.Text.Trim());
                // The offsets assume the leading space that Trim hid: in ' Bob ; Joanne ;' Bob
                // spans 1 to 3 and Joanne spans 7 to 12, and both must be underlined.
                box.Select(1, 3);
                Assert.True(box.SelectionFont.Underline);
                box.Select(7, 6);
                Assert.True(box.SelectionFont.Underline);
                // A single ControlValuedChange is expected for the whole check, not one for each
                // name.
                Assert.Equal(1, changes);
                Assert.Equal(new[] { "3", "2" }, picker.GetSelectedUsers().Select(u => u.ID));

                // A key typed or pressed on a selection of plain text acts on the whole selection.
                box.AppendText("zed");
                // Selects the first two letters of the unresolved zed, which is plain text and not
                // underlined.
                box.Select(box.TextLength - 3, 2);
                ControlsTests.Raise(box, "OnKeyPress", new KeyPressEventArgs('x'));
                Assert.Equal(2, box.SelectionLength);
                // Delete must leave both the start and the length of that selection as they were.
                ControlsTests.Press(box, Keys.Delete);
                Assert.Equal(box.TextLength - 3, box.SelectionStart);
                Assert.Equal(2, box.SelectionLength);
            }
        }

        [Fact]
        public void NameNotFoundFormAnswersACorrectionOrARemove()
        {
            var correct = new NameNotFoundForm();
            correct.InitForm("Jon");
            // Show comes before the clicks because Button.PerformClick does nothing on a button
            // that cannot be selected, as on a hidden form.
            correct.Show();
            ((RadioButton)correct.Controls["rdCorrectToResearch"]).Checked = true;
            correct.Controls["txtResearchItem"].Text = "Joanne";
            ((IButtonControl)correct.Controls["btnOK"]).PerformClick();
            var remove = new NameNotFoundForm();
            remove.InitForm("Zed");
            remove.Show();
            ((RadioButton)remove.Controls["rdRemove"]).Checked = true;
            ((IButtonControl)remove.Controls["btnOK"]).PerformClick();

            Assert.Equal(DialogResult.OK, correct.DialogResult);
            Assert.False(correct.RemoveObject);
            // On OK with the correction option chosen, ObjectToSearch holds the typed text, not
            // the name the form was opened with.
            Assert.Equal("Joanne", correct.ObjectToSearch);
            Assert.True(remove.RemoveObject);
            // The remove option's label quotes the name passed to InitForm.
            Assert.Equal("Remove \"Zed\" from selection", remove.Controls["rdRemove"].Text);
            // These forms are not in a using block, so they are closed by hand.
            correct.Close();
            remove.Close();
        }

        [Fact]
        public void MultiNamesFoundFormAnswersThePickedMatches()
        {
            var users = Users();
            var form = new MultiNamesFoundForm();
            // The Group type passed here is what puts the word group into label1.
            form.InitForm("an", new Collection<ADUser> { users[0], users[1] }, MappingObjectType.Group);
            using (form)
            {
                form.Show();
                var list = (ListView)form.Controls["lvMatches"];
                // The second list item is chosen, so only users[1] should come back.
                list.Items[1].Selected = true;

                ((IButtonControl)form.AcceptButton).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Same(users[1], Assert.Single(form.SelectedUsers));
                Assert.Contains("group", form.Controls["label1"].Text);
            }
        }

        [Fact]
        public void AutoCompleteOffersMatchesAndKeepsTheirValues()
        {
            // The Title is what the box shows, and the LoginName is what it keeps in Value.
            var box = new AutoCompleteTextBox
            {
                Sources = Users().Cast<object>().ToList(),
                DisplayMember = "Title",
                ValueMember = "LoginName",
                MultiSelect = true
            };
            using (var form = ControlsTests.Host(box))
            {
                // The suggestion ListBox is looked for among the host form's controls once
                // MainControl points at that form.
                box.MainControl = form;
                var list = form.Controls.OfType<ListBox>();

                // ob occurs in Bob but not at its start, and no list shows, while Bo brings one
                // up.
                box.Text = "ob";
                Assert.DoesNotContain(list, l => l.Visible);
                box.Text = "Bo";
                Assert.Contains(list, l => l.Visible);
                box.ObjectAsUser = true;
                // With ObjectAsUser set, only the part after the last ';' is matched, and ob now
                // offers Bob alone.
                box.Text = "Ann; ob";
                Assert.Equal(new object[] { "Bob" }, list.Single().Items.Cast<object>());
                // Enter takes the suggestion in place of the typed part and ends it with '; '.
                ControlsTests.Press(box, Keys.Enter);

                Assert.Equal("Ann; Bob; ", box.Text);
                // Value joins the LoginNames with ';' and no spaces.
                Assert.Equal("ann;bob", box.Value);
                box.Value = "jo;zed";
                // Setting Value maps jo to its Title, while zed, which has no source, is shown as
                // it stands.
                Assert.Equal("Joanne; zed; ", box.Text);
                box.AppendText("Ann");
                // Appended display text is mapped back, so Ann adds ann to Value.
                Assert.Equal("jo;zed;ann", box.Value);
            }
        }

        [Fact]
        public void SelectItemControlPicksFromItsSources()
        {
            var control = new SelectItemControl();
            using (var form = ControlsTests.Host(control))
            {
                var sources = Users().Cast<object>().ToList();
                // The last argument is the starting Value, and it is set before any change handler
                // is attached.
                control.InitControl(form, sources, sources, "Title", "LoginName", "bob");
                Assert.Equal("bob", control.Value);
                int changes = 0;
                control.ControlValuedChange += (sender, e) => changes++;
                var box = control.Controls["autoCompleteTextBox1"];

                box.Text = "jo";
                ControlsTests.Press(box, Keys.Enter);

                Assert.Equal("jo", control.Value);
                Assert.Equal("Joanne; ", box.Text);
                // The handler was added after InitControl, so both counted changes come from
                // typing and pressing Enter.
                Assert.Equal(2, changes);
            }
        }
    }
}
