// Templates saved, opened and managed through the editor's commands and
// dialogs, kept by the SQL Server stand-in that SqlServerFixture starts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.CommandBars;
using PritaTec;
using PritaTec.Dialogs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit creates one SqlServerFixture for all tests in this class, so rows written by one test
    /// stay for the others. That is why every test uses fresh Guids or its own template names, and
    /// reads rows back by id rather than counting them.
    /// </summary>
    public class DatabaseTests : IClassFixture<SqlServerFixture>
    {
        readonly SqlServerFixture db;
        /// <summary>
        /// Later writes this when an action posted to a dialog throws, and Host checks it after
        /// each step. Later is static, so the field it writes must be static as well. Each step
        /// resets it first, so an error from an earlier step is not reported again.
        /// </summary>
        static Exception stepError;

        public DatabaseTests(SqlServerFixture db)
        {
            this.db = db;
        }

        [Fact]
        public void SaveToDbAsksForAGroupAndStoresTheTemplate()
        {
            Host(editor =>
            {
                // The text holds a field placeholder. Contains, rather than Equal, is used on
                // tem_Template later, so the stored template only has to include this text.
                editor.SptTxtControlEngine.Text = "Szanowny Panie [#Nazwa]";
                Ui.OnModal(f => Later(f, () =>
                {
                    var d = (SaveTemplateDialog)f;
                    d.UiTemplateNameEditBox.Text = "Powitanie";
                    d.UiDescritptionEditBox.Text = "List powitalny";
                    d.UiDefaultCheckBox.Checked = true;
                    // OK is clicked once with no group (index -1) and must be refused while the
                    // dialog stays open. Only then is a group picked and OK clicked again. The
                    // assertion on Seen[1] checks that refusal.
                    d.UiGroupComboBox.SelectedIndex = -1;
                    d.UiOkButton.PerformClick();
                    d.UiGroupComboBox.SelectedIndex = d.UiGroupComboBox.FindStringExact("Umowy");
                    d.UiOkButton.PerformClick();
                }), Ui.Close());
                Ui.Command(editor, "_cmdSaveToDB");

                Assert.Contains("Musisz wybrać jakąś grupę", Ui.Seen[1]);
                // The row is looked up by the id the engine holds after saving, so the save must
                // have given the document that id. tgr_Name comes from the join in Template.
                DataRow row = Template(editor.SptTxtControlEngine.CurrentDocumentId);
                // Joining the four values with '|' lets one assertion compare them all. The bit
                // column tem_Default prints as True.
                Assert.Equal("Powitanie|List powitalny|Umowy|True", row["tem_Name"] + "|" + row["tem_Description"] + "|" + row["tgr_Name"] + "|" + row["tem_Default"]);
                Assert.Contains("Szanowny Panie [#Nazwa]", (string)row["tem_Template"]);
                // A successful save must leave the document not marked as changed.
                Assert.False(editor.SptTxtControlEngine.IsDirty);
            });
        }

        [Fact]
        public void SaveWritesTheSameRecordAndClearsOtherDefaultsOfTheGroup()
        {
            Host(editor =>
            {
                editor.SptTxtControlEngine.Text = "Wersja pierwsza";
                SaveThroughDialog(editor, "_cmdSaveToDB", "Oferta", "Listy", true);
            }, editor =>
            {
                // The id from the first step's save is kept, to prove that the plain save later
                // reuses it.
                Guid id = editor.SptTxtControlEngine.CurrentDocumentId;
                Guid other = Guid.NewGuid();
                // The competing default is inserted straight into the table, bypassing the editor,
                // so only the editor's save can have cleared it later.
                Query("INSERT INTO Template (tem_Id, tem_grpID, tem_Name, tem_Default) VALUES (@p0, @p1, N'Inna oferta', 1)", other, GroupId("Listy"));
                editor.SptTxtControlEngine.Text = "Wersja druga";
                Ui.Command(editor, "_cmdSave2");

                // A document that already has a database id is saved with no dialog at all.
                Assert.Empty(Ui.Seen);
                Assert.Equal(id, editor.SptTxtControlEngine.CurrentDocumentId);
                Assert.Contains("Wersja druga", (string)Template(id)["tem_Template"]);
                Assert.Equal(true, Template(id)["tem_Default"]);
                // The other template in the same group loses its default flag, because this save
                // keeps tem_Default true for the group.
                Assert.Equal(false, Template(other)["tem_Default"]);
            });
        }

        [Fact]
        public void SaveToDbAsMakesANewRecord()
        {
            Host(editor =>
            {
                editor.SptTxtControlEngine.Text = "Umowa najmu";
                SaveThroughDialog(editor, "_cmdSaveToDB", "Najem", "Umowy", false);
            }, editor =>
            {
                // Save As goes through the same dialog but must produce a new id and leave the
                // first record's name as it was.
                Guid first = editor.SptTxtControlEngine.CurrentDocumentId;
                SaveThroughDialog(editor, "_cmdSaveToDBAs", "Najem 2", "Umowy", false);

                Assert.NotEqual(first, editor.SptTxtControlEngine.CurrentDocumentId);
                Assert.Equal("Najem", Template(first)["tem_Name"]);
                Assert.Equal("Najem 2", Template(editor.SptTxtControlEngine.CurrentDocumentId)["tem_Name"]);
            });
        }

        [Fact]
        public void OpenFromDbListsTemplatesAndLoadsTheChosenOne()
        {
            // The id is captured in the first Host and used in the second, which builds a fresh
            // editor, so opening must load the template from the database.
            Guid id = Guid.Empty;
            Host(editor =>
            {
                editor.SptTxtControlEngine.Text = "Treść do otwarcia";
                SaveThroughDialog(editor, "_cmdSaveToDB", "Do otwarcia", "Listy", false);
                id = editor.SptTxtControlEngine.CurrentDocumentId;
            });
            Host(editor =>
            {
                string group = null;
                Ui.OnModal(f => Later(f, () =>
                {
                    var d = (LoadTemplateDialog)f;
                    // The group name is read from the grid's bound row before anything is clicked.
                    // This checks that the list shows each template with its group.
                    group = (string)Row(d.UiGrid, id)["tem_GroupName"];
                    // OK with nothing selected must be refused. Then the saved template is
                    // selected and OK is pressed again.
                    d.UiGrid.ClearSelection();
                    d.UiOkButton.PerformClick();
                    Select(d.UiGrid, id);
                    d.UiOkButton.PerformClick();
                }), Ui.Close(), Ui.Close(DialogResult.No));
                Ui.Command(editor, "_cmdOpenFromDB");

                Assert.Equal("Listy", group);
                Assert.Contains("Musisz zaznaczyć jakiś element", Ui.Seen[1]);
                Assert.Contains("Treść do otwarcia", editor.SptTxtControlEngine.Text);
                // FileName takes the template's name.
                Assert.Equal("Do otwarcia", editor.SptTxtControlEngine.FileName);
                Assert.False(editor.SptTxtControlEngine.IsDirty);

                // Cancel to the question about unsaved changes keeps the document.
                editor.SptTxtControlEngine.Text = "Niezapisane";
                Ui.OnModal(f => Later(f, () => { Select(((LoadTemplateDialog)f).UiGrid, id); ((LoadTemplateDialog)f).UiOkButton.PerformClick(); }), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdOpenFromDB");
                Assert.Equal("Niezapisane", editor.SptTxtControlEngine.Text);
            });
        }

        [Fact]
        public void ToolbarOpenUsesTheDatabaseOnlyWithDatabaseCommands()
        {
            Host(editor =>
            {
                // Both windows are cancelled. With UsingDataBaseCommands true, _cmdOpen2 must
                // bring up the template manager first. After the flag is turned off, the same
                // command must show some other window.
                Ui.OnModal(Ui.Close(DialogResult.Cancel), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdOpen2");
                Assert.StartsWith("Zarządzanie szablonami|", Ui.Seen[0]);
                editor.UsingDataBaseCommands = false;
                Ui.Command(editor, "_cmdOpen2");
                Assert.DoesNotContain("Zarządzanie szablonami", Ui.Seen[1]);
            });
        }

        [Fact]
        public void ManageTemplatesRenamesDeletesAndSetsDefault()
        {
            // In Umowy, renamed starts as the default, so making madeDefault the default must
            // clear it, and deleted must be removed. The rows are inserted directly so the dialog
            // lists them.
            Guid group = GroupId("Umowy"), renamed = Guid.NewGuid(), madeDefault = Guid.NewGuid(), deleted = Guid.NewGuid();
            foreach (var t in new[] { Tuple.Create(renamed, "Aneks", 1), Tuple.Create(madeDefault, "Zlecenie", 0), Tuple.Create(deleted, "Stara", 0) })
                Query("INSERT INTO Template (tem_Id, tem_grpID, tem_Name, tem_Default) VALUES (@p0, @p1, @p2, @p3)", t.Item1, group, t.Item2, t.Item3);
            Guid former = Guid.NewGuid(), ticked = Guid.NewGuid();
            // In Listy, former is the default and ticked is not. The same @p2 group id serves both
            // rows.
            Query("INSERT INTO Template (tem_Id, tem_grpID, tem_Name, tem_Default) VALUES (@p0, @p2, N'Oferta stała', 1), (@p1, @p2, N'Oferta nowa', 0)", former, ticked, GroupId("Listy"));
            Host(editor =>
            {
                Ui.OnModal(f => Later(f, () =>
                {
                    var d = (ManageTemplatesDialog)f;
                    Select(d.UiGrid, renamed);
                    d.UiChangeNameButton.PerformClick();
                    Select(d.UiGrid, madeDefault);
                    d.UiSetDefaultButton.PerformClick();
                    Select(d.UiGrid, deleted);
                    d.UiDeleteButton.PerformClick();
                    // Writing tem_Default on the bound row changes the data the same way ticking
                    // the grid cell would. OK must then store ticked as the new default.
                    Row(d.UiGrid, ticked)["tem_Default"] = true;
                    d.UiOkButton.PerformClick();
                }), f => Later(f, () =>
                {
                    // This second handler answers the rename prompt. The prompt's only EditBox
                    // gets the new name, and its button with the text "&Ok" is clicked.
                    f.Controls.OfType<EditBox>().Single().Text = "Aneks nr 1";
                    f.Controls.OfType<Button>().Single(b => b.Text == "&Ok").PerformClick();
                }), Ui.Close(DialogResult.Yes));
                Ui.Command(editor, "_cmdManageTemplates");

                Assert.Contains("Czy na pewno chcesz usunąć?", Ui.Seen[2]);
                Assert.Equal("Aneks nr 1|False", Template(renamed)["tem_Name"] + "|" + Template(renamed)["tem_Default"]);
                Assert.Equal(true, Template(madeDefault)["tem_Default"]);
                Assert.Null(Template(deleted));
                // Clearing former shows that OK applies the ticked default per group and clears
                // the previous default of Listy.
                Assert.Equal("False|True", Template(former)["tem_Default"] + "|" + Template(ticked)["tem_Default"]);
            });
        }

        [Fact]
        public void WarnsWhenTheServerIsNotRunning()
        {
            // Port 0 makes the OS pick a free port. The listener is stopped at once, so nothing
            // should be listening there when the editor connects.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Host(editor =>
            {
                // Connect Timeout=2 limits how long each failing connection attempt waits.
                editor.SptTxtControlEngine.ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=templates;User Id=sa;Password=test;Connect Timeout=2";
                Ui.OnModal(Ui.Close(), Ui.Close(DialogResult.Cancel));
                Ui.Command(editor, "_cmdManageTemplates");

                Assert.Contains("Wystąpił prolem podczas łączenia się z bazą danych", Ui.Seen[0]);
                // In the second run, OK is pressed in the manager after the connection failed.
                // Four windows means two for each run, so OK must open nothing more.
                Ui.OnModal(Ui.Close(), f => ((ManageTemplatesDialog)f).UiOkButton.PerformClick());
                Ui.Command(editor, "_cmdManageTemplates");
                Assert.Equal(4, Ui.Seen.Count);

                // A save that failed leaves the document unsaved.
                editor.SptTxtControlEngine.Text = "Niezapisane";
                Ui.OnModal(Ui.Close());
                // The engine's save is called directly, with the unreachable connection string
                // still set from above.
                editor.SptTxtControlEngine.SaveTemplateInDB(Guid.Empty, "Nowy", "", Guid.NewGuid(), false);
                Assert.True(editor.SptTxtControlEngine.IsDirty);
            });
        }

        /// <summary>The editor docked on a shown form, with the database commands and the stand-in's
        /// connection; each step runs in its own Ui.Run, since a dialog instance is answered once per run.</summary>
        void Host(params Action<SputnikTemplateEditor>[] steps)
        {
            // Both are assigned inside the first lambda and then captured by every step lambda and
            // the disposing lambda, so all of them work on the same form and editor.
            Form form = null;
            SputnikTemplateEditor editor = null;
            Ui.Run(() =>
            {
                form = new Form { Width = 1000, Height = 700 };
                editor = new SputnikTemplateEditor { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                // Database commands are switched on and the fixture's connection string is set
                // before the form is shown.
                editor.UsingDataBaseCommands = true;
                editor.SptTxtControlEngine.ConnectionString = db.ConnectionString;
                form.Show();
                Ui.Pump();
            });
            try
            {
                foreach (var step in steps)
                    Ui.Run(() =>
                    {
                        stepError = null;
                        try
                        {
                            step(editor);
                        }
                        finally
                        {
                            // Throwing inside finally means a dialog failure replaces anything the
                            // step itself threw. The dialog's exception is kept as InnerException.
                            if (stepError != null) throw new Exception("In a dialog: " + stepError.Message, stepError);
                        }
                    });
            }
            finally
            {
                // The form is disposed even when a step fails, so no window stays open for the
                // next test.
                Ui.Run(() => form.Dispose());
            }
        }

        /// <summary>Fills the save dialog (name, description, group, default) and clicks OK.</summary>
        static void SaveThroughDialog(SputnikTemplateEditor editor, string key, string name, string group, bool isDefault)
        {
            Ui.OnModal(f => Later(f, () =>
            {
                var d = (SaveTemplateDialog)f;
                d.UiTemplateNameEditBox.Text = name;
                // The description is derived from the name; for example, "Najem" gives "Opis:
                // Najem".
                d.UiDescritptionEditBox.Text = "Opis: " + name;
                // FindStringExact returns -1 when no group has exactly this name. That leaves no
                // group selected, which the dialog refuses, as the first test shows.
                d.UiGroupComboBox.SelectedIndex = d.UiGroupComboBox.FindStringExact(group);
                d.UiDefaultCheckBox.Checked = isDefault;
                d.UiOkButton.PerformClick();
            }));
            Ui.Command(editor, key);
        }

        /// <summary>Runs the action after the dialog's step returns, so a window it opens is answered by the
        /// next step; a failure closes the dialog and fails the test.</summary>
        static void Later(Form form, Action action)
        {
            // The action is posted with BeginInvoke, so it runs from the dialog's message loop.
            // Exceptions are caught here, because one thrown from a posted callback would not
            // reach the test.
            form.BeginInvoke((Action)(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    stepError = e;
                    // Closing the form ends the modal dialog, so the command returns and Host can
                    // report stepError.
                    form.Close();
                }
            }));
        }

        static DataRow Row(GridEX grid, Guid id)
        {
            // Each grid row is expected to be bound through a DataRowView. Single throws if the id
            // is missing or appears more than once.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).Single(r => (Guid)r["tem_Id"] == id);
        }

        static void Select(GridEX grid, Guid id)
        {
            // The selection is cleared first, so only the wanted row is selected when a button
            // reads the selection.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => (Guid)((DataRowView)r.DataBoundItem).Row["tem_Id"] == id).Selected = true;
        }

        DataRow Template(Guid id)
        {
            // The LEFT JOIN keeps a template whose group is missing, giving a null tgr_Name. An
            // unknown id returns null, which the delete assertion relies on.
            DataTable table = Query("SELECT tem_Name, tem_Description, tem_Default, tem_Template, tgr_Name FROM Template LEFT JOIN TemplateGroup ON tem_grpID = tgr_Id WHERE tem_Id = @p0", id);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        Guid GroupId(string name)
        {
            // Rows[0] throws when no group has this name. The group names used in these tests are
            // expected to exist already in the database.
            return (Guid)Query("SELECT tgr_Id FROM TemplateGroup WHERE tgr_Name = @p0", name).Rows[0][0];
        }

        DataTable Query(string sql, params object[] values)
        {
            using (var command = new SqlCommand(sql, new SqlConnection(db.ConnectionString)))
            {
                // Values are bound by position as @p0, @p1 and so on, so the SQL must name its
                // parameters that way. AddWithValue infers each SQL type from the value; a Guid
                // becomes uniqueidentifier.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                var table = new DataTable();
                // Fill opens the closed connection and closes it again. INSERT statements also run
                // through here and return no result set, so their table comes back empty.
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}
