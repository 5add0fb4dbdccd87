/*
 * Drives the one GraphABC window that WindowFixture opens, and that all tests here share. Form
 * properties are read and set through Form.Invoke on the form's thread. Reads run on a separate
 * thread that takes MainThread's place, and the test treats a Suspended state on that thread as
 * the sign that it waits for input. The tests cover the starting layout, resizing and other window
 * changes, the input panel, typed reads from entered lines, and text drawn by write and wrapped by
 * writeln.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GraphABC_implementation______;
using Xunit;
using impl = GraphABC_implementation______.GraphABC_implementation______;

/// <summary>
/// Opens the window once, as the start does.
/// </summary>
public class WindowFixture
{
    public WindowFixture() { impl.RunModuleInit(); }
}

public class WindowTests : IClassFixture<WindowFixture>
{
    static Form Form { get { return GraphABC.GraphABC.MainForm(); } }
    /// <summary>
    /// Invoke blocks until the delegate has run on the form's thread, so each call sees the effects
    /// of earlier calls.
    /// </summary>
    static void OnForm(Action a) { Form.Invoke(a); }
    static T OnForm<T>(Func<T> f) { return (T)Form.Invoke(f); }

    /// <summary>
    /// Runs read on a new thread that takes MainThread's part, as the start's main thread does.
    /// </summary>
    static Thread Reader(Action read)
    {
        // Cleared so that the read cannot pick up text left by an earlier test.
        impl.readbuffer = "";
        // MainThread is set from inside the new thread, so it names the thread that actually calls
        // read.
        Thread t = new Thread(() => { impl.MainThread = Thread.CurrentThread; read(); });
        t.Start();
        return t;
    }

    static void WaitForInput(Thread reader)
    {
        // Polls every 10 ms and fails after 1000 tries, about ten seconds.
        for (int i = 0; (reader.ThreadState & ThreadState.Suspended) == 0; i++)
        {
            Assert.True(i < 1000, "the reader does not wait for input");
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Enters the line with Return or the button once the reader waits for input.
    /// </summary>
    static void Enter(Thread reader, string line, bool button = false)
    {
        WaitForInput(reader);
        OnForm(() =>
        {
            impl.InputTextBox.Text = line;
            if (button) impl.EnterButton.PerformClick();
            else impl.ReadlnTextBoxKeyDown(Form, new KeyEventArgs(Keys.Return));
        });
    }

    /// <summary>
    /// Pixels with brightness below 0.5 count as ink, so the white background (brightness 1) never
    /// does. The ranges x0..x1 and y0..y1 include their start and exclude their end.
    /// </summary>
    static bool Inked(Bitmap b, int x0, int x1, int y0, int y1)
    {
        for (int x = x0; x < x1; x++)
            for (int y = y0; y < y1; y++)
                if (b.GetPixel(x, y).GetBrightness() < 0.5) return true;
        return false;
    }

    [Fact]
    public void WindowOpensWhiteWithHiddenInputPanel()
    {
        Assert.True(OnForm(() => Form.Visible));
        Assert.Equal(new Size(640, 480), OnForm(() => Form.ClientSize));
        Assert.Equal(new Size(640, 480), OnForm(() => impl.MainControl.Size));
        Assert.Equal("GraphABC.NET", OnForm(() => Form.Text));
        Assert.Equal(Color.White, OnForm(() => Form.BackColor));
        Assert.False(OnForm(() => impl.IOPanel.Visible));
        // The back buffer takes the primary screen's size, not the 640×480 client size.
        Assert.Equal(Screen.PrimaryScreen.Bounds.Size, impl.__buffer.Size);
        // The buffer's pixels are read only while holding the MainControl lock, here and in the
        // write test.
        lock (impl.MainControl)
            Assert.Equal(Color.White.ToArgb(), impl.__buffer.GetPixel(impl.__buffer.Width - 1, impl.__buffer.Height - 1).ToArgb());
    }

    [Fact]
    public void WindowChangesRunOnTheFormThread()
    {
        // After the resize, the old Graphics throws on use, while the new FormGraphics keeps the
        // transform and smoothing mode set before it.
        Graphics old = impl.FormGraphics;
        try
        {
            OnForm(() =>
            {
                impl.FormGraphics.TranslateTransform(5, 7);
                impl.FormGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                impl.ChangeFormClientSize(500, 400);
            });
            Assert.Equal(new Size(500, 400), OnForm(() => Form.ClientSize));
            Assert.Equal(new[] { 5f, 7f }, OnForm(() => new[] { impl.FormGraphics.Transform.OffsetX, impl.FormGraphics.Transform.OffsetY }));
            Assert.Equal(System.Drawing.Drawing2D.SmoothingMode.AntiAlias, OnForm(() => impl.FormGraphics.SmoothingMode));
            Assert.Throws<ArgumentException>(() => old.SmoothingMode);
            OnForm(() =>
            {
                impl.ChangeFormTitle("moved");
                impl.ChangeFormPos(10, 20);
                impl.SetMaximizeBoxInternal(false);
                impl.SetBorderStyleInternal(FormBorderStyle.FixedSingle);
            });
            Assert.Equal("moved", OnForm(() => Form.Text));
            Assert.Equal(new Point(10, 20), OnForm(() => Form.Location));
            Assert.False(OnForm(() => Form.MaximizeBox));
            Assert.Equal(FormBorderStyle.FixedSingle, OnForm(() => Form.FormBorderStyle));
        }
        finally
        {
            // Restores title, size, border and drawing state, because the other tests share this
            // window and expect its starting values.
            OnForm(() =>
            {
                impl.SetBorderStyleInternal(FormBorderStyle.Sizable);
                impl.SetMaximizeBoxInternal(true);
                impl.ChangeFormTitle("GraphABC.NET");
                impl.ChangeFormClientSize(640, 480);
                impl.FormGraphics.ResetTransform();
                impl.FormGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            });
        }
    }

    [Fact]
    public void EnteredLineReachesTheReader()
    {
        int height = OnForm(() => Form.Height);
        // With no reader waiting, neither the button handler nor Return puts the text into
        // readbuffer.
        impl.readbuffer = "";
        OnForm(() =>
        {
            impl.InputTextBox.Text = "ignored";
            impl.EnterButtonClick(impl.EnterButton, EventArgs.Empty);
            impl.ReadlnTextBoxKeyDown(Form, new KeyEventArgs(Keys.Return));
        });
        Assert.Equal("", impl.readbuffer);

        GraphABCIOSystem io = new GraphABCIOSystem();
        // Each pass enters one line, first with Return and then with the button.
        foreach (bool button in new[] { false, true })
        {
            string s = null;
            Thread reader = Reader(() => { io.read(ref s); io.readln(); });
            WaitForInput(reader);
            Assert.True(OnForm(() => impl.IOPanel.Visible));
            // While input is awaited, the form grows by the text box height, so the drawing area
            // stays 640×480. Once the line is entered, the panel hides and the height returns.
            Assert.Equal(height + impl.InputTextBox.Height, OnForm(() => Form.Height));
            Assert.Equal(new Size(640, 480), OnForm(() => impl.MainControl.Size));
            Enter(reader, "a line " + button, button);
            reader.Join();
            Assert.Equal("a line " + button, s);
            Assert.False(OnForm(() => impl.IOPanel.Visible));
            Assert.Equal(height, OnForm(() => Form.Height));
        }
    }

    [Fact]
    public void TypedValuesAreReadFromEnteredLines()
    {
        GraphABCIOSystem io = new GraphABCIOSystem();
        char c = ' '; int i = 0, n = 0; double d = 0; bool b = false; string s = null;
        Exception error = null;
        Thread reader = Reader(() =>
        {
            // From "x12 3.5 true rest" the reads give 'x', 12, 3.5 and true. The string then takes
            // the rest of the line, leading space included.
            io.read(ref c); io.read(ref i); io.read(ref d); io.read(ref b); io.read(ref s); io.readln();
            io.read(ref n);
            try { io.read(ref i); } catch (Exception e) { error = e; }
        });
        Enter(reader, "x12 3.5 true rest");
        Enter(reader, "");
        // An empty line is entered before "7", and n still comes out as 7.
        Enter(reader, "7");
        // "abc" cannot become an int, so the last read fails with a FormatException.
        Enter(reader, "abc");
        reader.Join();
        Assert.Equal('x', c); Assert.Equal(12, i); Assert.Equal(3.5, d); Assert.True(b); Assert.Equal(" rest", s);
        Assert.Equal(7, n);
        Assert.IsType<FormatException>(error);
    }

    [Fact]
    public void WriteDrawsOnWindowAndBufferAndWriteLnWraps()
    {
        GraphABCIOSystem io = new GraphABCIOSystem();
        // writecoords is where the next text starts.
        impl.writecoords = new Point(1, 1);
        io.write("WWW");
        // After the write, writecoords.X marks the end of the drawn text, and h is one line's
        // height.
        int x = impl.writecoords.X, h = GraphABC.GraphABC.TextHeight("a");
        Assert.True(x > 20);
        lock (impl.MainControl)
        {
            Assert.True(Inked(impl.__buffer, 1, x, 1, h));
            // The 20 pixels after the text must be blank, so the ink stops where writecoords says.
            Assert.False(Inked(impl.__buffer, x, x + 20, 1, h));
        }
        // Copies the screen under the drawing area to check that the text also reached the visible
        // window, not only the buffer.
        Point origin = OnForm(() => impl.MainControl.PointToScreen(Point.Empty));
        using (Bitmap screen = new Bitmap(x, h))
        {
            using (Graphics g = Graphics.FromImage(screen)) g.CopyFromScreen(origin, Point.Empty, screen.Size);
            Assert.True(Inked(screen, 1, x, 1, h));
        }

        io.writeln();
        // From (1,1), writeln returns to x 1 and moves to y h.
        Assert.Equal(new Point(1, h), impl.writecoords);
        // A writeln that starts at the window's bottom edge wraps back to (1,1).
        impl.writecoords.Y = GraphABC.GraphABC.Window().Height;
        io.writeln();
        Assert.Equal(new Point(1, 1), impl.writecoords);
    }
}
