/*
 * Runs the Windows Forms sudoku form end to end under xUnit. Each test shows a real form and loads
 * a puzzle by writing a temporary file and pressing the load button. Cells are clicked through the
 * form's private click handler, and the board is read back from the static Sudoku.current grid.
 * Private fields and methods are reached by reflection. Modal dialogs are answered by a timer in
 * Dialogs, which collects each message box's text so tests can assert on the messages shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not thread-safe
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _130.Tests
{
    public class SudokuTests
    {
        /// <summary>
        /// The message box text expected once the board is filled correctly; tests compare the
        /// collected dialog texts against it.
        /// </summary>
        const string Solved = "Sudoku úspěšně vyřešeno!";
        // The README's sudoku.txt
        static readonly string[] Puzzle = { "53..7....", "6..195...", ".98....6.", "8...6...3", "4..8.3..1", "7...2...6", ".6....28.", "...419..5", "....8..79" };
        // Four empty cells, whose answers are 5 3 / 6 7
        static readonly string[] AlmostSolved = { "..4678912", "..2195348", "198342567", "859761423", "426853791", "713924856", "961537284", "287419635", "345286179" };

        /// <summary>
        /// Reads a private instance field by name; a misspelled name makes GetField return null, so
        /// the call throws instead of returning a default.
        /// </summary>
        static T Field<T>(Sudoku form, string name)
        {
            return (T)typeof(Sudoku).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// x is the column and y the row: after loading AlmostSolved, At(2, 0) is 4, the third
        /// character of the first line.
        /// </summary>
        static Cell At(int x, int y)
        {
            return Sudoku.current[x, y];
        }

        static IEnumerable<Cell> Cells()
        {
            // Flattens the two-dimensional grid; callers only count or search cells, so the order
            // of the cells does not matter.
            return Sudoku.current.Cast<Cell>();
        }

        static Sudoku Start()
        {
            Sudoku form = new Sudoku();
            // Showing the form creates its handles, and DoEvents lets pending layout and paint
            // messages run so the panel has its final size before tests measure or draw it.
            form.Show();
            Application.DoEvents();
            return form;
        }

        static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth first, with each control listed before its children, so buttons nested inside
            // dialog panels are found.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        // Runs the action while a timer answers the modal dialogs it opens:
        // presses the open dialog's Open button, and closes each message box, whose text it returns.
        static List<string> Dialogs(Action action)
        {
            List<string> messages = new List<string>();
            // A Windows Forms timer ticks through the message loop, which a modal dialog keeps
            // pumping, so ticks arrive while the action is blocked inside the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because closing a dialog changes Application.OpenForms
                // while it is being walked; the main form is left alone.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is Sudoku)).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A form with the private msgbox_text field is treated as a message box; any
                    // other form is taken to be the file dialog.
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(dialog));
                        dialog.Close();
                    }
                    else
                    {
                        // Ampersands are stripped because they mark keyboard mnemonics in button
                        // text; First throws if the dialog has no Open button.
                        Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer even if the action throws, so it cannot answer dialogs
                // opened later by another call.
                timer.Dispose();
            }
            return messages;
        }

        static List<string> Press(Sudoku form, string button)
        {
            return Dialogs(() => Field<Button>(form, button).PerformClick());
        }

        static List<string> Load(Sudoku form, params string[] lines)
        {
            // A fresh directory per call lets the file always be named sudoku.txt without
            // colliding with earlier runs.
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "sudoku.txt");
            File.WriteAllLines(path, lines);
            // Pressing Open in the dialog then returns this path to the form's load handler.
            Field<OpenFileDialog>(form, "openFileDialog").FileName = path;
            try
            {
                return Press(form, "loadButton");
            }
            finally
            {
                // Removes the directory recursively, whether or not the load succeeded.
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        static int CellSize(Sudoku form)
        {
            Panel panel = Field<Panel>(form, "drawPanel");
            // Takes the smaller of the panel's width less 40 and its height, subtracts 39, divides
            // by 9 and adds 3; a 500 by 460 panel gives (460 - 39) / 9 + 3 = 49 pixels per cell.
            return (Math.Min(panel.Width - 40, panel.Height) - 39) / 9 + 3;
        }

        static List<string> ClickPanel(Sudoku form, int x, int y)
        {
            MethodInfo handler = typeof(Sudoku).GetMethod("onDrawPanelClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Calls the handler directly with a null sender and a left click at panel coordinates,
            // so no real mouse input is needed.
            return Dialogs(() => handler.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
        }

        static List<string> ClickCell(Sudoku form, int x, int y)
        {
            int size = CellSize(form);
            // Clicks the centre of cell (x, y).
            return ClickPanel(form, x * size + size / 2, y * size + size / 2);
        }

        // Opens the menu of cell (x, y) and clicks its row (1-9 a digit, 10 the x) in column 0 (Číslo) or 1 (Pomoc)
        static List<string> Choose(Sudoku form, int x, int y, int row, int column)
        {
            int size = CellSize(form);
            ClickCell(form, x, y);
            // The menu is taken to start at the cell's top-left corner, with 40-pixel columns and
            // 20-pixel rows; digit 5 in column 0 of cell (0, 0) is clicked at (20, 110).
            return ClickPanel(form, x * size + column * 40 + 20, y * size + row * 20 + 10);
        }

        [Fact]
        public void StartPaintsGridAndCountRow()
        {
            using (Sudoku form = Start())
            {
                Panel panel = Field<Panel>(form, "drawPanel");
                Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
                int size = CellSize(form);
                // Expects a gray grid line at the left edge of the second row and a light gray
                // background just inside cell (1, 1).
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(1, size).ToArgb());
                Assert.Equal(Color.LightGray.ToArgb(), bitmap.GetPixel(size + 3, size + 10).ToArgb());
                int countY = size * 9 + 3;
                // The count row starts below the ninth cell; any near-black pixel in this 144 by
                // 40 area shows that its text was drawn.
                Assert.Contains(Enumerable.Range(10, 144).SelectMany(x => Enumerable.Range(countY, 40).Select(y => bitmap.GetPixel(x, y))), c => c.GetBrightness() < 0.2);
                // With nothing loaded, each of the nine digit counts is zero.
                Assert.Equal(new int[9], form.countNumbers());
            }
        }

        [Fact]
        public void LoadGivesFixedGivensAndEmptyCellsAndRejectsMalformedFiles()
        {
            using (Sudoku form = Start())
            {
                Assert.Empty(Load(form, AlmostSolved));
                Assert.True(At(0, 0).modifiable);
                Assert.Equal(-1, At(0, 0).value);
                Assert.False(At(2, 0).modifiable);
                Assert.Equal(4, At(2, 0).value);
                Assert.Equal(8, At(8, 1).value);
                // AlmostSolved lacks one each of 5, 3, 6 and 7, so those four counts are 8.
                Assert.Equal(new[] { 9, 9, 8, 9, 8, 8, 8, 9, 9 }, form.countNumbers());
                // An entry made before the bad loads shows that a rejected file leaves the board
                // as it was.
                Choose(form, 0, 0, 5, 0);
                string error = "Při načítání vstupního souboru došlo k chybě, zkontrolujte prosím zda má správný formát.";
                // A file of eight lines and a file with a non-digit character each raise the error
                // message once.
                Assert.Equal(new[] { error }, Load(form, AlmostSolved.Skip(1).ToArray()));
                Assert.Equal(new[] { error }, Load(form, AlmostSolved.Take(8).Concat(new[] { "34528617x" }).ToArray()));
                Assert.Equal(5, At(0, 0).value);
                Assert.Equal(4, At(2, 0).value);
            }
        }

        [Fact]
        public void DigitEntryMarksClashesAndTheLastCorrectDigitSolves()
        {
            using (Sudoku form = Start())
            {
                Load(form, AlmostSolved);
                ClickCell(form, 2, 0);
                // Clicking a given opens no menu, so menuX stays -1.
                Assert.Equal(-1, form.menuX);
                // 2 clashes with the givens in its row, column and box
                Assert.Empty(Choose(form, 0, 0, 2, 0));
                Assert.Equal(2, At(0, 0).value);
                Assert.True(At(0, 0).wrong && At(8, 0).wrong && At(0, 7).wrong && At(2, 1).wrong);
                // Only the entry and the three givens it clashes with are marked.
                Assert.Equal(4, Cells().Count(c => c.wrong));
                Assert.Empty(Choose(form, 0, 0, 10, 0));
                Assert.Equal(-1, At(0, 0).value);
                Assert.DoesNotContain(Cells(), c => c.wrong);
                Assert.Empty(Choose(form, 0, 0, 5, 0));
                Assert.Empty(Choose(form, 1, 0, 3, 0));
                Assert.Empty(Choose(form, 0, 1, 6, 0));
                // Only the last of the four correct entries shows the success message.
                Assert.Equal(new[] { Solved }, Choose(form, 1, 1, 7, 0));
                Assert.All(form.countNumbers(), count => Assert.Equal(9, count));
            }
        }

        [Fact]
        public void PencilMarksToggleAndXRemovesThem()
        {
            using (Sudoku form = Start())
            {
                Load(form, AlmostSolved);
                Choose(form, 0, 0, 4, 1);
                Choose(form, 0, 0, 7, 1);
                Assert.Equal(new[] { 4, 7 }, At(0, 0).helpers);
                Choose(form, 0, 0, 4, 1);
                Assert.Equal(new[] { 7 }, At(0, 0).helpers);
                // The x in the pencil column removes all marks and leaves the cell empty.
                Choose(form, 0, 0, 10, 1);
                Assert.Empty(At(0, 0).helpers);
                Assert.Equal(-1, At(0, 0).value);
            }
        }

        [Fact]
        public void ClearRemovesEntriesPencilMarksAndRedMarksButKeepsGivens()
        {
            using (Sudoku form = Start())
            {
                Load(form, Puzzle);
                // 5 clashes with the given 5s at (0, 0) and (5, 1)
                Choose(form, 3, 0, 5, 0);
                Assert.True(At(0, 0).wrong && At(5, 1).wrong);
                Choose(form, 2, 0, 4, 1);
                Press(form, "clearButton");
                Assert.Equal(-1, At(3, 0).value);
                Assert.Empty(At(2, 0).helpers);
                Assert.Equal(5, At(0, 0).value);
                Assert.False(At(0, 0).modifiable);
                Assert.DoesNotContain(Cells(), c => c.wrong);
                Press(form, "undoButton");
                // After Clear, undo brings back nothing.
                Assert.Equal(-1, At(3, 0).value);
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheEntries()
        {
            using (Sudoku form = Start())
            {
                Load(form, AlmostSolved);
                Choose(form, 0, 0, 5, 0);
                Choose(form, 1, 1, 2, 0);
                // The 2 at (1, 1) clashes with the given 2 at (2, 1) in its row and box.
                Assert.True(At(1, 1).wrong);
                Press(form, "undoButton");
                Assert.Equal(-1, At(1, 1).value);
                Assert.False(At(1, 1).wrong || At(2, 1).wrong);
                Press(form, "undoButton");
                // The first of these undoes the 5; the second finds nothing left and changes
                // nothing.
                Press(form, "undoButton");
                Assert.Equal(-1, At(0, 0).value);
                Press(form, "redoButton");
                Press(form, "redoButton");
                // Only two entries exist, so the third redo changes nothing.
                Press(form, "redoButton");
                Assert.Equal(5, At(0, 0).value);
                Assert.Equal(2, At(1, 1).value);
                // Redo marks the clash again.
                Assert.True(At(1, 1).wrong);
                // A new entry after an undo drops what could be redone
                Press(form, "undoButton");
                Choose(form, 1, 0, 3, 0);
                Press(form, "redoButton");
                Assert.Equal(-1, At(1, 1).value);
                Assert.Equal(3, At(1, 0).value);
            }
        }

        [Fact]
        public void SolveFillsEveryRowColumnAndBoxAndKeepsTheGivens()
        {
            using (Sudoku form = Start())
            {
                Load(form, Puzzle);
                // A clashing entry, which the solution replaces
                Choose(form, 3, 0, 5, 0);
                Assert.Equal(new[] { Solved }, Press(form, "solveButton"));
                for (int i = 0; i < 9; i++)
                {
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => At(i, j).value).OrderBy(v => v));
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => At(j, i).value).OrderBy(v => v));
                    // i picks the box and j the cell within it: i = 4, j = 5 gives column 5, row
                    // 4.
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => At(i % 3 * 3 + j % 3, i / 3 * 3 + j / 3).value).OrderBy(v => v));
                    for (int j = 0; j < 9; j++)
                    {
                        // Puzzle lines are rows, so Puzzle[j][i] is column i, row j.
                        if (Puzzle[j][i] != '.') Assert.Equal(Puzzle[j][i] - '0', At(i, j).value);
                    }
                }
                Assert.DoesNotContain(Cells(), c => c.wrong);
            }
        }

        [Fact]
        public void SolveWithoutAFillingEndsWithoutTheSuccessMessage()
        {
            using (Sudoku form = Start())
            {
                // No puzzle loaded
                Assert.Empty(Press(form, "solveButton"));
                // No digit fits the first cell
                Assert.Empty(Load(form, new[] { ".12345678", "9........" }.Concat(Enumerable.Repeat(".........", 7)).ToArray()));
                Assert.Empty(Press(form, "solveButton"));
                // A failed solve leaves every modifiable cell empty.
                Assert.All(Cells().Where(c => c.modifiable), c => Assert.Equal(-1, c.value));
            }
        }

        [Fact]
        public void ExitClosesTheForm()
        {
            // Not wrapped in using, because the test checks that pressing Exit disposes the form
            // itself.
            Sudoku form = Start();
            Press(form, "exitButton");
            Assert.True(form.IsDisposed);
            // The closed form is also gone from Application.OpenForms.
            Assert.DoesNotContain(form, Application.OpenForms.Cast<Form>());
        }
    }
}
