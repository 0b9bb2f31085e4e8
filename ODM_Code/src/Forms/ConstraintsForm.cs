/*
 * Edits the current alternative's constraints through a ConstraintsCode built from the area
 * folder, the input folder and the alternative folder. Load parses the constraint file and fills
 * the grid. Add and Remove change the code's list and then refill the grid, while each cell edit
 * goes straight to UpdateConstraint, keyed by the id in column 0. Nothing is written to disk until
 * Save calls WriteConstraints.
 */
using System;
using System.Windows.Forms;
using ODM_Code.Code;

namespace ODM_Code.Forms
{
    /// <summary>
    /// A grid of the current alternative's constraints; an edit reaches the constraint whose
    /// INT_ROW_ID its row shows, whatever the grid's order.
    /// </summary>
    public class ConstraintsForm : Form
    {
        private ConstraintsCode code;
        /// <summary>
        /// True while FillGrid rebuilds the rows, so that any CellValueChanged raised by the refill
        /// is ignored rather than sent back as an edit.
        /// </summary>
        private bool filling;
        string dbfPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea");
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        public ConstraintsForm()
        {
            InitializeComponent();
            code = new ConstraintsCode(dbfPath, inputPath, inputPath + "\\" + ConfigSettings.ReadSetting("currentAlternative"));
        }

        private void ConstraintsForm_Load(object sender, EventArgs e)
        {
            // Generates the default constraints when the alternative has no Constraints.txt.
            code.ParseConstraintFile();
            FillGrid();
        }

        private void FillGrid()
        {
            filling = true;
            constraintsGrid.Rows.Clear();
            foreach (ConstraintsCode.Constraint c in code.getConstraintList())
            {
                constraintsGrid.Rows.Add(c.rowId, c.name, c.lowLimit, c.uppLimit, c.period, c.weight, c.rel);
            }
            filling = false;
        }

        private void constraintsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex refers to the header, not to a constraint.
            if (filling || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = constraintsGrid.Rows[e.RowIndex];
            // The column index chooses the field, in the grid's header order from NAME at 1 to REL
            // at 6. Column 0 is read-only and supplies the id. The new value is passed as the raw
            // cell object.
            code.UpdateConstraint(e.ColumnIndex, Convert.ToInt32(row.Cells[0].Value), row.Cells[e.ColumnIndex].Value);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // A new id below the lowest in use keeps the ids odd and descending, 2 apart.
            int rowId = 9999;
            // Example: with ids 9999 and 9997, the result is min(9999, 9997, 9995) = 9995. With no
            // constraints, the new id stays 9999.
            foreach (ConstraintsCode.Constraint c in code.getConstraintList())
            {
                rowId = Math.Min(rowId, c.rowId - 2);
            }
            code.AddConstraint(new object[] { rowId, "", 0, 0, 1, 0 });
            // The grid is filled by hand rather than bound to the list, so it has to be rebuilt
            // for the new row to appear.
            FillGrid();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (constraintsGrid.CurrentRow == null)
            {
                return;
            }
            // Removal is by the row's id, so sorting the grid does not change which constraint
            // goes.
            code.RemoveConstraint(Convert.ToInt32(constraintsGrid.CurrentRow.Cells[0].Value));
            FillGrid();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            code.WriteConstraints();
            MessageBox.Show("Constraints saved.", "Constraints");
        }

        private DataGridView constraintsGrid;
        private Button addButton;
        private Button removeButton;
        private Button saveButton;

        private void InitializeComponent()
        {
            this.constraintsGrid = new System.Windows.Forms.DataGridView();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.constraintsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // constraintsGrid
            // 
            this.constraintsGrid.AllowUserToAddRows = false;
            this.constraintsGrid.AllowUserToDeleteRows = false;
            this.constraintsGrid.ColumnCount = 7;
            this.constraintsGrid.Columns[0].HeaderText = "INT_ROW_ID";
            this.constraintsGrid.Columns[0].ReadOnly = true;
            this.constraintsGrid.Columns[1].HeaderText = "NAME";
            this.constraintsGrid.Columns[2].HeaderText = "L_LIMIT";
            this.constraintsGrid.Columns[3].HeaderText = "U_LIMIT";
            this.constraintsGrid.Columns[4].HeaderText = "PERIOD";
            this.constraintsGrid.Columns[5].HeaderText = "WEIGHT";
            this.constraintsGrid.Columns[6].HeaderText = "REL";
            this.constraintsGrid.Location = new System.Drawing.Point(12, 12);
            this.constraintsGrid.Name = "constraintsGrid";
            this.constraintsGrid.Size = new System.Drawing.Size(560, 250);
            this.constraintsGrid.TabIndex = 0;
            this.constraintsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.constraintsGrid_CellValueChanged);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(335, 272);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(416, 272);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(497, 272);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // ConstraintsForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 307);
            this.Controls.Add(this.constraintsGrid);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.saveButton);
            this.Name = "ConstraintsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Constraints";
            this.Load += new System.EventHandler(this.ConstraintsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.constraintsGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
