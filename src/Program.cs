/*
 * Loads each table of the database the user chooses into Datasets.collection, closes the
 * connection, and then shows every table in a grid on its own tab of one window. If choosing a
 * source or connecting fails, startup ends without showing a window.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Data_Manager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The || stops at the first false, so Connect is only tried once a data source has
            // been chosen.
            if (!Database.getDataSource() || !Database.Connect())
                return;
            foreach (string tableName in Database.GetTableList())
            {
                DataTable table = Database.GetTable(tableName);
                // A table that GetTable cannot give back as null is skipped, so it gets no tab.
                if (table == null)
                    continue;
                Dataset dataset = new Dataset();
                dataset.datasetName = tableName;
                dataset.data = table;
                Datasets.collection.Add(dataset);
            }
            // Closing here, before the form is built, works because each grid binds to a DataTable
            // that was already filled.
            Database.Close();

            Form form = new Form();
            form.Text = "Data Manager";
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            foreach (Dataset dataset in Datasets.collection)
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.DataSource = dataset.data;
                TabPage page = new TabPage(dataset.datasetName);
                page.Controls.Add(grid);
                tabs.TabPages.Add(page);
            }
            form.Controls.Add(tabs);
            Application.Run(form);
        }
    }
}
