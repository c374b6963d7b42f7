/*
 * A playable Sudoku board: a shared 9x9 grid of Cell objects, indexed [column, row], is drawn by
 * the panel's paint handler and edited through a small popup menu that opens when a modifiable
 * cell is clicked. Picking a value records a snapshot in History and reruns checkErrors, which
 * flags conflicting cells and announces a solved grid; pencil-mark helpers change without
 * snapshots. Loading parses an 81-character puzzle, then Clear resets the grid and History to a
 * single baseline snapshot that undo cannot step past. Solve fills the modifiable cells by
 * backtracking over digits 1 to 9.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections.Generic;

namespace _130
{
    /// <summary>
    /// One board square; a value of -1 means empty, and only modifiable cells open the menu or show
    /// helpers.
    /// </summary>
    public class Cell
    {
        /// <summary>
        /// False for clues read from a file and for the placeholder cells built in the constructor,
        /// so clicks on them close the menu instead of opening it.
        /// </summary>
        public bool modifiable;
        public int value;
        /// <summary>
        /// Pencil-mark digits kept in the order they were toggled on; toggling checks Contains
        /// first, so a digit appears at most once.
        /// </summary>
        public List<int> helpers = new List<int>();
        /// <summary>
        /// Set by checkErrors from isCellWrong; painting uses it to draw the value red, and
        /// isCorrect rejects the grid while any cell has it.
        /// </summary>
        public bool wrong = false;
        public Cell(bool modifiable, int value)
        {
            this.modifiable = modifiable;
            this.value = value;
        }
    }

    public partial class Sudoku : Form
    {
        /// <summary>
        /// Static so History calls and every handler work on the same grid; a successful load
        /// replaces the whole array.
        /// </summary>
        public static Cell[,] current = null;
        /// <summary>
        /// Column and row of the cell whose popup menu is open; both are -1 while it is closed, and
        /// the paint and click handlers test for -1 before using them.
        /// </summary>
        public int menuX;
        public int menuY;

        /// <summary>
        /// Builds an empty board of non-modifiable cells, so nothing is editable until a puzzle is
        /// loaded, and clears History before the controls exist.
        /// </summary>
        public Sudoku()
        {
            current = new Cell[9, 9];
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    current[x, y] = new Cell(false, -1);
                }
            }
            menuX = -1;
            menuY = -1;
            History.reset();
            InitializeComponent();
        }

        private void onDrawPanelPaint(object sender, PaintEventArgs e)
        {
            if (current == null) return;
            // Side length of one cell in pixels, shared with the click handler; cells are laid out
            // on a pitch of width + 3. With the designer size 445 x 559: min(405, 559) = 405,
            // minus 39 is 366, divided by 9 gives 40, so the pitch is 43 pixels.
            int width = (Math.Min(drawPanel.Width - 40, drawPanel.Height) - 39) / 9;
            Graphics g = e.Graphics;

            // Draw cells
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    Cell cell = current[x, y];
                    // The outline and big digit sit 3 pixels inside this origin, leaving a gap
                    // between neighbouring cells.
                    int cellX = x * (width + 3);
                    int cellY = y * (width + 3);

                    // Value color
                    SolidBrush brush = new SolidBrush(Color.Black);
                    // Cell
                    g.DrawRectangle(new Pen(Color.LightGray), cellX + 3, cellY + 3, width, width);

                    // Cell values
                    if (cell.modifiable)
                    {
                        brush = new SolidBrush(Color.Blue);
                        // Draw helpers
                        int helperWidth = width / 3;
                        int helperHeight = width / 3;
                        int idx = 0;
                        // Helpers fill a 3x3 sub-grid in list order rather than at a fixed spot
                        // per digit, so the first toggled helper sits top-left; at most nine are
                        // drawn.
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if (cell.helpers != null && idx < cell.helpers.Count)
                                {
                                    int helperValue = cell.helpers[idx];
                                    g.DrawString(Convert.ToString(helperValue), new Font("Consolas", 8, FontStyle.Italic), new SolidBrush(Color.Black), cellX + 3 + (j * helperWidth), cellY + 3 + (i * helperHeight));
                                    idx++;
                                }
                            }
                        }
                    }
                    // Red for a conflict overrides both the blue of player entries and the black
                    // of clues, because this check runs after the brush was chosen.
                    if (cell.wrong)
                    {
                        brush = new SolidBrush(Color.Red);
                    }
                    if (cell.value != -1)
                    {
                        g.DrawString(Convert.ToString(cell.value), new Font("Consolas", width - 5, FontStyle.Bold), brush, cellX + 3, cellY - 2);
                    }
                }
            }
            // Draw borders
            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    // Each box outline spans three cell pitches; with a 43-pixel pitch the boxes
                    // start at 1, 130 and 259, each 130 pixels wide.
                    int cellX = x * (width + 3) * 3;
                    int cellY = y * (width + 3) * 3;
                    g.DrawRectangle(new Pen(Color.Gray), cellX + 1, cellY + 1, (width + 3) * 3 + 1, (width + 3) * 3 + 1);
                }
            }

            // DrawNumberCount
            int[] counts = countNumbers();
            // Below the grid, a strip shows each digit 1 to 9 with how many cells hold it, 16
            // pixels apart.
            int countX = 10;
            int countY = (width + 3) * 9 + 3;
            for (int i = 0; i < 9; i++)
            {
                SolidBrush countColor = new SolidBrush(Color.Black);
                // A digit turns green once it fills nine cells, whether or not those placements
                // conflict.
                if (counts[i] == 9) countColor = new SolidBrush(Color.Green);
                g.DrawString(Convert.ToString(i + 1), new Font("Consolas", 10), countColor, countX + (i * 16), countY);
                g.DrawString(Convert.ToString(counts[i]), new Font("Consolas", 10), new SolidBrush(Color.Black), countX + (i * 16), countY + 20);
            }

            // DrawMenu
            if (menuX == -1 || menuY == -1) return;
            // The menu is an 80 x 220 box at the selected cell's top-left corner: a 20-pixel
            // header, then two 40-pixel columns of 20-pixel rows, left for the value and right for
            // helpers. The click handler decodes hits with the same geometry, so both must change
            // together.
            int menuCX = menuX * (width + 3);
            int menuCY = menuY * (width + 3);
            g.FillRectangle(new SolidBrush(Color.White), menuCX, menuCY, 80, 220);
            g.DrawRectangle(new Pen(Color.Black), menuCX, menuCY, 80, 220);
            g.DrawLine(new Pen(Color.Black), menuCX + 40, menuCY, menuCX + 40, menuCY + 220);
            g.DrawLine(new Pen(Color.Black), menuCX, menuCY + 20, menuCX + 80, menuCY + 20);
            g.DrawString("Číslo", new Font("Consolas", 10), new SolidBrush(Color.Black), menuCX, menuCY + 5F);
            g.DrawString("Pomoc", new Font("Consolas", 10), new SolidBrush(Color.Black), menuCX + 40, menuCY + 5F);
            // Row n carries digit n, which lets the click handler use the row number directly as
            // the value.
            for (int i = 1; i < 10; i++)
            {
                g.DrawString(Convert.ToString(i), new Font("Consolas", 16), new SolidBrush(Color.Black), menuCX + 10, (menuCY - 1) + (i * 20));
                g.DrawString(Convert.ToString(i), new Font("Consolas", 16), new SolidBrush(Color.Black), menuCX + 50, (menuCY - 1) + (i * 20));
            }
            // Row 10 holds the clear entries: the left one empties the value, the right one
            // removes all helpers.
            g.DrawString("x", new Font("Consolas", 16), new SolidBrush(Color.Black), menuCX + 10, (menuCY - 1) + (10 * 20));
            g.DrawString("x", new Font("Consolas", 16), new SolidBrush(Color.Black), menuCX + 50, (menuCY - 1) + (10 * 20));
        }

        /// <summary>
        /// A click inside an open menu applies the chosen entry and closes it; any other click
        /// selects a cell, opening the menu only over a modifiable one.
        /// </summary>
        private void onDrawPanelClick(object sender, MouseEventArgs e)
        {
            if (current == null) return;
            // Must match the paint handler's formula, otherwise hit-testing would not line up with
            // what is drawn.
            int width = (Math.Min(drawPanel.Width - 40, drawPanel.Height) - 39) / 9;
            // Menu
            int x = e.Location.X;
            int y = e.Location.Y;
            int menuCX = menuX * (width + 3);
            int menuCY = menuY * (width + 3);
            int posX = x - menuCX;
            int posY = y - menuCY;
            // Strict comparisons mean a click exactly on the menu's top or left edge falls through
            // to cell selection.
            if (menuX != -1 && menuY != -1 &&
                posX < 80 && posY < 220 && 0 < posX && 0 < posY)
            {
                // Clicks on the header row change nothing and leave the menu open.
                if (posY > 20)
                {
                    Cell cell = current[menuX, menuY];
                    // Input
                    int row = posY / 20;
                    // A click at posX 55, posY 65 gives row 3 and column 1, toggling helper 3;
                    // posY 205 gives row 10, the clear entry.
                    int col = posX / 40;
                    // Value
                    if (col == 0)
                    {
                        if (row == 10)
                        {
                            cell.value = -1;
                        }
                        else
                        {
                            cell.value = row;
                        }
                        // Only value changes are snapshotted; helper edits are not recorded, so
                        // undo and redo leave helpers as they are.
                        History.makeSnapshot(current);
                        checkErrors();
                        // Helper
                    }
                    else
                    {
                        // Clear
                        if (row == 10)
                        {
                            cell.helpers.Clear();
                        }
                        else
                        {
                            if (cell.helpers.Contains(row))
                            {
                                cell.helpers.Remove(row);
                            }
                            else
                            {
                                cell.helpers.Add(row);
                            }
                        }
                    }
                    // Close
                    menuX = -1;
                    menuY = -1;
                }
            }
            else
            {
                // Integer division by the pitch maps a point to a cell, e.g. x 100 with a 43-pixel
                // pitch gives column 2; points past the ninth column or row close the menu.
                int col = x / (width + 3);
                int row = y / (width + 3);
                if (col < 0 || col > 8 || row < 0 || row > 8)
                {
                    menuX = -1;
                    menuY = -1;
                }
                else
                {
                    Cell cell = current[col, row];
                    if (cell.modifiable)
                    {
                        menuX = col;
                        menuY = row;
                    }
                    else
                    {
                        menuX = -1;
                        menuY = -1;
                    }
                }
            }
            drawPanel.Refresh();
        }

        /// <summary>
        /// Loads a puzzle only when the dialog is confirmed; the board is replaced only if the
        /// whole file parses.
        /// </summary>
        private void onLoadButtonClick(object sender, EventArgs e)
        {
            DialogResult diagResult = openFileDialog.ShowDialog();
            if (diagResult != DialogResult.OK)
            {
                return;
            }
            // Načtení souboru
            StreamReader reader = new StreamReader(openFileDialog.OpenFile(), Encoding.Default);
            string line = "";
            string data = "";
            Cell[,] input = new Cell[9, 9];
            bool error = false;
            // Načíst řádky
            while ((line = reader.ReadLine()) != null)
            {
                // Lines are joined without separators, so any line layout works as long as the
                // text has exactly 81 characters in total, such as nine lines of nine.
                data += line;
            }
            reader.Close();
            // Kontrola zda jsou data v očekávaném formátu
            if (data.Length != 81)
            {
                error = true;
            }
            else
            {
                // Z řádků načíst sudoku do pole pro sudoku
                char[] digits = data.ToCharArray();
                // Characters are read nine per row and stored as input[col, row] to match the
                // grid's column-first indexing.
                for (int row = 0; row < 9; row++)
                {
                    for (int col = 0; col < 9; col++)
                    {
                        // Not readOnly
                        if (digits[row * 9 + col] == '.')
                        {
                            input[col, row] = new Cell(true, -1);
                            // Is readOnly
                        }
                        else
                        {
                            // Subtracting 48, the character code of '0', turns '1' to '9' into 1
                            // to 9; any other character, including '0' and spaces, falls outside
                            // that range and fails the load.
                            int num = digits[row * 9 + col] - 48;
                            // Kontrola zda očekávaný formát
                            if (num < 1 || num > 9)
                            {
                                Console.WriteLine(num);
                                error = true;
                                break;
                                // Number is correct
                            }
                            else
                            {
                                input[col, row] = new Cell(false, num);
                            }
                        }
                    }
                    // Break
                    if (error)
                    {
                        // Leaves the outer loop too, so the half-filled input array is discarded.
                        break;
                    }
                }
            }
            if (error)
            {
                MessageBox.Show("Při načítání vstupního souboru došlo k chybě, zkontrolujte prosím zda má správný formát.");
            }
            else
            {
                // Clearing afterwards resets wrong flags, closes the menu and starts History with
                // a baseline snapshot of the new puzzle.
                current = input;
                onClearButtonClick(null, null);
            }
        }

        /// <summary>
        /// Empties every player entry and helper, keeps the clues, and restarts History with a
        /// single baseline snapshot, so undo cannot go back past this point.
        /// </summary>
        private void onClearButtonClick(object sender, EventArgs e)
        {
            // Clear contents
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    current[x, y].wrong = false;
                    if (current[x, y].modifiable)
                    {
                        current[x, y].value = -1;
                        current[x, y].helpers.Clear();
                    }
                }
            }
            // Close menu
            menuX = -1;
            menuY = -1;
            // Update history
            History.reset();
            History.makeSnapshot(current);
            // Refresh
            drawPanel.Refresh();
        }

        /// <summary>
        /// History writes the stored values back into the existing cells; wrong flags are
        /// recomputed because they are not part of a snapshot.
        /// </summary>
        private void onUndoButtonClick(object sender, EventArgs e)
        {
            if (current == null) return;
            History.undo(current);
            checkErrors();
            drawPanel.Refresh();
        }

        /// <summary>
        /// Does nothing when the board is already at the newest snapshot.
        /// </summary>
        private void onRedoButtonClick(object sender, EventArgs e)
        {
            if (current == null) return;
            History.redo(current);
            checkErrors();
            drawPanel.Refresh();
        }

        private void onExitButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void onFormResize(object sender, EventArgs e)
        {
            drawPanel.Refresh();
        }

        /// <summary>
        /// Discards player entries and solves by depth-first backtracking over the modifiable
        /// cells; the result is not added to History, and helpers stay as they were.
        /// </summary>
        private void onSolveButtonClick(object sender, EventArgs e)
        {
            // List of modifiable cells
            List<Point> modiCells = new List<Point>();
            // Cells are visited column by column, top to bottom, which fixes the backtracking
            // order.
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    if (current[x, y].modifiable)
                    {
                        current[x, y].value = -1;
                        modiCells.Add(new Point(x, y));
                    }
                }
            }
            // Fill the cells one after another with the next digit that fits
            int i = 0;
            // i indexes the cell being tried: it advances when a digit fits and steps back when a
            // cell runs out of digits. Ending with i equal to the count means every cell was
            // filled; ending at -1 means nothing fits, and every modifiable cell is then back at
            // -1.
            while (i >= 0 && i < modiCells.Count)
            {
                Cell cell = current[modiCells[i].X, modiCells[i].Y];
                // A cell at 9 has tried every digit; it is emptied so conflict checks ignore it,
                // and the previous cell resumes from its digit plus one.
                if (cell.value == 9)
                {
                    // No digit fits, back to the previous cell
                    cell.value = -1;
                    i--;
                }
                else
                {
                    cell.value = cell.value == -1 ? 1 : cell.value + 1;
                    // Later cells are still -1 and never clash, so only clues and earlier
                    // placements constrain this digit.
                    if (!isCellWrong(modiCells[i].X, modiCells[i].Y)) i++;
                }
            }
            checkErrors();
            drawPanel.Refresh();
        }

        /// <summary>
        /// Recomputes every wrong flag before calling isCorrect, which relies on those flags.
        /// </summary>
        private void checkErrors()
        {
            // Mark errors
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    current[x, y].wrong = isCellWrong(x, y);
                }
            }
            // Check 
            if (isCorrect())
            {
                MessageBox.Show("Sudoku úspěšně vyřešeno!");
            }
        }

        /// <summary>
        /// True when a filled cell shares its value with another cell in its column, row or 3x3
        /// box; empty cells are never wrong. A 5 at (4, 4) is wrong if another 5 is in column 4,
        /// row 4 or the box spanning columns and rows 3 to 5.
        /// </summary>
        private bool isCellWrong(int x, int y)
        {
            Cell cell = current[x, y];
            if (cell.value == -1) return false;
            // Check column
            for (int i = 0; i < 9; i++)
            {
                Cell testCell = current[x, i];
                if (i != y && testCell.value == cell.value) return true;
            }
            // Check row
            for (int i = 0; i < 9; i++)
            {
                Cell testCell = current[i, y];
                if (i != x && testCell.value == cell.value) return true;
            }
            // Check square
            int squareX = x / 3;
            int squareY = y / 3;
            for (int i = squareX * 3; i < (squareX * 3) + 3; i++)
            {
                for (int j = squareY * 3; j < (squareY * 3) + 3; j++)
                {
                    // Cells sharing the row or column were checked above, so only the four box
                    // cells off both lines are compared here.
                    if (i != x && j != y)
                    {
                        Cell testCell = current[i, j];
                        if (testCell.value == cell.value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Index 0 counts digit 1 up to index 8 for digit 9; values are only -1 or 1 to 9, so the
        /// index stays in range.
        /// </summary>
        public int[] countNumbers()
        {
            int[] numbers = new int[9];
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    Cell cell = current[x, y];
                    if (cell.value != -1)
                    {
                        numbers[cell.value - 1]++;
                    }
                }
            }
            return numbers;
        }

        /// <summary>
        /// Accepts the grid only if no cell is flagged wrong, all 81 cells are filled, and every
        /// row, column and box has the same sum, with the three sums equal to each other.
        /// </summary>
        public bool isCorrect()
        {
            int fieldCount = 0;
            // Kontrola zda je jsou přítomny všechny prvky v kwadrantech a hrací pole je vyplněno
            for (int y = 0; y < 9; y++)
                for (int x = 0; x < 9; x++)
                {
                    if (current[x, y].wrong) return false;
                    if (current[x, y].value != -1)
                        fieldCount++;
                }
            // Returning here keeps the -1 of an empty cell out of the sums below.
            if (fieldCount != 9 * 9)
                return false;
            // Kontrola zda je na každém řádku 45
            int horCheck = -1;
            for (int y = 0; y < 9; y++)
            {
                int row = 0;
                for (int x = 0; x < 9; x++)
                {
                    row += current[x, y].value;
                }
                // The first row's sum becomes the reference; -1 works as an unset marker because a
                // filled row sums to at least 9.
                if (horCheck == -1) horCheck = row;
                else if (row != horCheck) return false;
            }
            // Kontrola zda je na každém sloupci 45
            int verCheck = -1;
            for (int x = 0; x < 9; x++)
            {
                int column = 0;
                for (int y = 0; y < 9; y++)
                {
                    column += current[x, y].value;
                }
                if (verCheck == -1) verCheck = column;
                else if (column != verCheck) return false;
            }
            // Kontrola zda je v každé kostce 45
            int squareCheck = -1;
            for (int squareY = 0; squareY < 3; squareY++)
            {
                for (int squareX = 0; squareX < 3; squareX++)
                {
                    int square = 0;
                    for (int y = squareY * 3; y < (squareY * 3) + 3; y++)
                    {
                        for (int x = squareX * 3; x < (squareX * 3) + 3; x++)
                        {
                            square += current[x, y].value;
                        }
                    }
                    if (squareCheck == -1) squareCheck = square;
                    else if (squareCheck != square) return false;
                }
            }
            if (squareCheck == verCheck && verCheck == horCheck)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Undo and redo history of cell values, kept as a list of 9x9 int copies with index pointing
    /// at the snapshot that matches the board.
    /// </summary>
    public class History
    {
        private static int index;
        /// <summary>
        /// Snapshots hold values only; modifiable, helpers and wrong are never saved or restored.
        /// </summary>
        private static List<int[,]> history = new List<int[,]>();

        /// <summary>
        /// Leaves index at -1 and the list empty, where undo and redo do nothing until makeSnapshot
        /// records the starting board.
        /// </summary>
        public static void reset()
        {
            history.Clear();
            index = -1;
        }

        /// <summary>
        /// Truncates any redo tail and appends the board's values. With three snapshots and index
        /// 2, two undos give index 0; a new snapshot moves index to 1, removes entries 1 and 2, and
        /// appends, leaving two snapshots.
        /// </summary>
        public static void makeSnapshot(Cell[,] data)
        {
            index++;
            // Remove old history
            for (int i = history.Count - 1; i >= index; i--)
            {
                history.RemoveAt(i);
            }
            // Snapshot from array
            int[,] snapshot = new int[9, 9];
            // Values are copied into a new array, so later edits to the cells do not alter stored
            // snapshots.
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    snapshot[x, y] = data[x, y].value;
                }
            }
            // Add to history
            history.Add(snapshot);
        }

        public static void undo(Cell[,] data)
        {
            // Index 0 is the baseline, so undo stops there.
            if (index >= 1)
            {
                index--;
                // Copy snapshot to the sudoku
                int[,] copy = history[index];
                for (int x = 0; x < 9; x++)
                {
                    for (int y = 0; y < 9; y++)
                    {
                        data[x, y].value = copy[x, y];
                    }
                }
            }
        }

        public static void redo(Cell[,] data)
        {
            // Moves forward only while a snapshot exists after index.
            if (index + 1 != history.Count)
            {
                index++;
                // Copy snapshot to the sudoku
                int[,] copy = history[index];
                for (int x = 0; x < 9; x++)
                {
                    for (int y = 0; y < 9; y++)
                    {
                        data[x, y].value = copy[x, y];
                    }
                }
            }
        }
    }
}
