// The example host: a form with the template editor docked, a small master/detail DataSet,
// templates kept in the database named by App.config, and an optional file from the command line.
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using PritaTec;

static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread for features such as the
    /// clipboard and drag and drop.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Form form = new Form();
        form.Text = "Edytor szablonów";
        form.Width = 1100;
        form.Height = 750;
        SputnikTemplateEditor editor = new SputnikTemplateEditor();
        editor.Dock = DockStyle.Fill;
        editor.UsingDataBaseCommands = true;
        editor.ShowingExitCommand = true;
        // AppSettings returns null when App.config has no such key, and the editor then receives
        // null as its connection string.
        editor.ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];
        // Lets the editor's exit command close the host form.
        editor.ExitSputnikTemplateEditor += delegate { form.Close(); };
        // Looks up the help command by its key and makes it visible.
        editor.CommandManager.Commands["_cmdHelp"].Visible = Janus.Windows.UI.InheritableBoolean.True;
        form.Controls.Add(editor);
        // Binds the sample data and names Klienci as the table to use.
        editor.SetDataSource(CreateData(), "Klienci");
        // Only the first argument is used, as a file loaded before the form is shown.
        if (args.Length > 0)
            editor.LoadFile(args[0]);
        Application.Run(form);
    }

    /// <summary>
    /// Builds two tables joined by Klienci_Zamowienia from Id to KlientId. Adding the relation also
    /// creates its constraints by default, and the rows satisfy them: customer 1 has the Papier and
    /// Toner orders, and customer 2 has Koperty.
    /// </summary>
    static DataSet CreateData()
    {
        DataSet data = new DataSet("Dane");
        DataTable customers = data.Tables.Add("Klienci");
        customers.Columns.Add("Id", typeof(int));
        customers.Columns.Add("Nazwa", typeof(string));
        customers.Columns.Add("Miasto", typeof(string));
        customers.Rows.Add(1, "Jan Kowalski", "Kraków");
        customers.Rows.Add(2, "Anna Nowak", "Gdańsk");
        DataTable orders = data.Tables.Add("Zamowienia");
        orders.Columns.Add("KlientId", typeof(int));
        orders.Columns.Add("Towar", typeof(string));
        orders.Columns.Add("Ilosc", typeof(int));
        orders.Rows.Add(1, "Papier", 5);
        orders.Rows.Add(1, "Toner", 1);
        orders.Rows.Add(2, "Koperty", 100);
        data.Relations.Add("Klienci_Zamowienia", customers.Columns["Id"], orders.Columns["KlientId"]);
        return data;
    }
}
