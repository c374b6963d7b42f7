namespace _130
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class Sudoku
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button loadButton;
        private Button clearButton;
        private Button undoButton;
        private Button redoButton;
        private Button exitButton;
        private Panel drawPanel;
        private OpenFileDialog openFileDialog;
        private Button solveButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.loadButton = new Button();
            this.clearButton = new Button();
            this.undoButton = new Button();
            this.redoButton = new Button();
            this.exitButton = new Button();
            this.drawPanel = new Panel();
            this.openFileDialog = new OpenFileDialog();
            this.solveButton = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.drawPanel, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(692, 595);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.loadButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.clearButton, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.undoButton, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.redoButton, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.solveButton, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.exitButton, 6, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 565);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(692, 30);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // loadButton
            // 
            this.loadButton.Dock = DockStyle.Fill;
            this.loadButton.Location = new Point(3, 3);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new Size(94, 24);
            this.loadButton.TabIndex = 0;
            this.loadButton.Text = "Načíst";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new EventHandler(this.onLoadButtonClick);
            // 
            // clearButton
            // 
            this.clearButton.Dock = DockStyle.Fill;
            this.clearButton.Location = new Point(103, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(94, 24);
            this.clearButton.TabIndex = 1;
            this.clearButton.Text = "Vyčistit pole";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new EventHandler(this.onClearButtonClick);
            // 
            // undoButton
            // 
            this.undoButton.Dock = DockStyle.Fill;
            this.undoButton.Location = new Point(203, 3);
            this.undoButton.Name = "undoButton";
            this.undoButton.Size = new Size(94, 24);
            this.undoButton.TabIndex = 2;
            this.undoButton.Text = "Zpět";
            this.undoButton.UseVisualStyleBackColor = true;
            this.undoButton.Click += new EventHandler(this.onUndoButtonClick);
            // 
            // redoButton
            // 
            this.redoButton.Dock = DockStyle.Fill;
            this.redoButton.Location = new Point(303, 3);
            this.redoButton.Name = "redoButton";
            this.redoButton.Size = new Size(94, 24);
            this.redoButton.TabIndex = 3;
            this.redoButton.Text = "Opakovat";
            this.redoButton.UseVisualStyleBackColor = true;
            this.redoButton.Click += new EventHandler(this.onRedoButtonClick);
            // 
            // exitButton
            // 
            this.exitButton.Dock = DockStyle.Fill;
            this.exitButton.Location = new Point(595, 3);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new Size(94, 24);
            this.exitButton.TabIndex = 4;
            this.exitButton.Text = "Ukončit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new EventHandler(this.onExitButtonClick);
            // 
            // drawPanel
            // 
            this.drawPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.drawPanel.Location = new Point(3, 3);
            this.drawPanel.Name = "drawPanel";
            this.drawPanel.Size = new Size(445, 559);
            this.drawPanel.TabIndex = 1;
            this.drawPanel.Paint += new PaintEventHandler(this.onDrawPanelPaint);
            this.drawPanel.MouseClick += new MouseEventHandler(this.onDrawPanelClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "sudoku.txt";
            // 
            // solveButton
            // 
            this.solveButton.Dock = DockStyle.Fill;
            this.solveButton.Location = new Point(403, 3);
            this.solveButton.Name = "solveButton";
            this.solveButton.Size = new Size(94, 24);
            this.solveButton.TabIndex = 5;
            this.solveButton.Text = "Vyřešit";
            this.solveButton.UseVisualStyleBackColor = true;
            this.solveButton.Click += new EventHandler(this.onSolveButtonClick);
            // 
            // Sudoku
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(692, 595);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "Sudoku";
            this.Text = "Sudoku";
            this.Resize += new EventHandler(this.onFormResize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
