/*
 * Builds the graphics window on its own thread and runs console-style reading and writing through
 * it. __InitModule records the calling thread as MainThread and calls InitGraphABC, which starts
 * InitForm0 on a background thread. InitForm0 builds the form, input panel, drawing Graphics and
 * screen-sized bitmap, then runs the message loop while InitGraphABC waits for the form's Shown
 * event. A read that finds readbuffer empty shows the input panel through Invoke and suspends
 * MainThread; the Enter button or the Return key stores the line, hides the panel and resumes it.
 * Writes draw on both the window and the bitmap under a lock on MainControl, moving writecoords.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using GraphABC;
using GraphABCHelper;

namespace GraphABC_implementation______
{
    /// <summary>
    /// All members are static, so the program's thread and the form's thread share the form, its
    /// controls, both Graphics objects and the read buffer.
    /// </summary>
    [GraphABCImplMarkerAttribute]
    public class GraphABC_implementation______ 
    { 
        /// <summary>
        /// The program's own thread. Reads suspend it and the input handlers resume it, and
        /// __InitModule sets it before the form exists.
        /// </summary>
        public static Thread MainThread;
        /// <summary>
        /// Entered characters not yet read. Each entry replaces it with the text box's line plus
        /// Environment.NewLine, and an empty buffer means a read must wait for input.
        /// </summary>
        public static string readbuffer = "";
        /// <summary>
        /// InitForm calls this only on Windows NT major version 6 or later.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Ansi)]
        public static extern bool SetProcessDPIAware();
        
        public static GraphABCWindow _Window = new GraphABCWindow();
        public static System.Windows.Forms.Form _MainForm;
        public static ABCControl _GraphABCControl;
        
        public static GraphABCPen _Pen = new GraphABCPen();
        
        public static GraphABCBrush _Brush = new GraphABCBrush();
        
        public static GraphABCFont _Font = new GraphABCFont();
        
        /// <summary>
        /// OnPaint copies this bitmap to the control, and InitBMP makes it the same bitmap as
        /// ScreenBitmap.
        /// </summary>
        public static Bitmap __buffer;
        public static Bitmap ScreenBitmap;
        /// <summary>
        /// Draws straight onto the control's window, so its output is not kept across a repaint;
        /// ResizeHelper replaces it.
        /// </summary>
        public static Graphics FormGraphics;
        /// <summary>
        /// Draws into ScreenBitmap, which OnPaint shows again on each repaint. TextHeight also
        /// measures with it, so it must exist before any text is measured.
        /// </summary>
        public static Graphics ScreenGraphics;
        public static ABCControl MainControl;
        public static System.Windows.Forms.TextBox InputTextBox;
        public static System.Windows.Forms.Panel IOPanel;
        public static System.Windows.Forms.Button EnterButton;
        public static SolidBrush CurrentSolidBrush;
        public static System.Drawing.Drawing2D.HatchBrush CurrentHatchBrush;
        public static System.Drawing.Drawing2D.LinearGradientBrush CurrentGradientBrush;
        public static SolidBrush PixelBrush;
        public static int x_coord = 0;
        public static int y_coord = 0;
        public static bool NotLockDrawing;
        /// <summary>
        /// Set on the form thread once InitForm has returned, just before the message loop starts.
        /// </summary>
        public static bool StartIsComplete = false;
        public static Thread MainFormThread;

        /// <summary>
        /// The new size is set first, and ResizeHelper then rebinds FormGraphics to the control's
        /// handle, keeping its transform and smoothing mode.
        /// </summary>
        public static void ChangeFormClientSize(int w, int h) 
        {
            GraphABC.GraphABC.MainForm().ClientSize = new System.Drawing.Size(w, h); ResizeHelper();
        }
        
        public static void ResizeHelper() 
        {
            // The lock keeps other threads from drawing through FormGraphics while it is replaced.
            // The transform and smoothing mode are copied across because a fresh Graphics from
            // FromHwnd starts with default settings. The old Graphics and the copied matrix are
            // disposed so that their device context and native objects are released.
            System.Threading.Monitor.Enter(MainControl);
            System.Drawing.Drawing2D.SmoothingMode sm = FormGraphics.SmoothingMode;
            System.Drawing.Drawing2D.Matrix m = FormGraphics.Transform;
            FormGraphics.Dispose();
            FormGraphics = System.Drawing.Graphics.FromHwnd(MainControl.Handle);
            FormGraphics.Transform = m;
            m.Dispose();
            FormGraphics.SmoothingMode = sm;
            System.Threading.Monitor.Exit(MainControl);
        }
        
        public static void ChangeFormTitle(string s) 
        {
            GraphABC.GraphABC.MainForm().Text = s;
        }

        /// <summary>
        /// The top-left point of the next write. write moves X right by the text's width, and
        /// NextLine moves it back to the left edge.
        /// </summary>
        public static System.Drawing.Point writecoords = new System.Drawing.Point(1,1);
        public static bool firstcall = true;

        public static void RunModuleInit() 
        {
            __InitModule();
        }
        
        // definition of pascal module initialization

        public static void __InitModule()
        { 
            // Must be set before InitGraphABC, since later reads suspend this thread and the input
            // handlers resume it.
            MainThread = Thread.CurrentThread;
            GraphABC.GraphABC.InitGraphABC();
        }

        /// <summary>
        /// Runs on MainFormThread. Application.Run starts the message loop here, so the form and
        /// its controls belong to this thread, and the other thread reaches them through Invoke.
        /// </summary>
        public static void InitForm0() 
        { 
            InitForm(); 
            StartIsComplete = true;
            System.Windows.Forms.Application.Run(GraphABC.GraphABC.MainForm());
        }
        
        public static void InitForm() 
        { 
            GraphABCHelper.GraphABCHelper._CurrentTextBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            GraphABCHelper.GraphABCHelper._ColorLinePen = new System.Drawing.Pen(System.Drawing.Color.Black);
            MainControl = new ABCControl(640, 480); 
            _MainForm = new System.Windows.Forms.Form();
            _MainForm.Text = "GraphABC.NET";
            _MainForm.ClientSize = new System.Drawing.Size(640, 480);
            _MainForm.BackColor = System.Drawing.Color.White;
            // Added before IOPanel. WinForms docks controls from the end of the Controls
            // collection, so the bottom panel takes its strip first and MainControl fills the
            // rest.
            _MainForm.Controls.Add(MainControl);
            _MainForm.TopMost = true; // из-за того, что ReadLn получал управление, форма получала фокус и пользователь не мог нажать ReadLn
            _MainForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // Closing the window exits the process even while MainThread is suspended in a read.
            _MainForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainControl.OnClosing);
            // Releases the WaitOne in InitGraphABC, so module initialisation returns only after
            // the form is on screen.
            _MainForm.Shown += delegate { GraphABC.GraphABC.FormShown.Set(); };
            
            IOPanel = new System.Windows.Forms.Panel();
            IOPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            InputTextBox = new System.Windows.Forms.TextBox();
            InputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            InputTextBox.Top=480;
            EnterButton = new System.Windows.Forms.Button();
            EnterButton.Text = "Ввести";
            EnterButton.Dock = System.Windows.Forms.DockStyle.Right;
            EnterButton.Click+=EnterButtonClick;
            
            // Stays hidden until a read needs input, and both input handlers ignore events while
            // it is hidden.
            IOPanel.Visible=false;
            // The panel is one text box high. SetIOPanelVisible adds that same amount to the
            // form's height and SetIOPanelInVisible takes it away, so the drawing area keeps its
            // height; with a 20-pixel box the form grows by 20 and later shrinks by 20.
            IOPanel.Size = new System.Drawing.Size(640, InputTextBox.Height);
            IOPanel.Controls.Add(InputTextBox);
            IOPanel.Controls.Add(EnterButton);
            // KeyPreview lets the form's KeyDown see keys typed into the text box, so
            // ReadlnTextBoxKeyDown can catch Return.
            _MainForm.KeyPreview=true;
            _MainForm.KeyDown+=ReadlnTextBoxKeyDown;
            _MainForm.Controls.Add(IOPanel);
            
            // Reading Handle creates the control's window handle if it does not exist yet, so this
            // Graphics can be made before the form is shown.
            FormGraphics = System.Drawing.Graphics.FromHwnd(MainControl.Handle);
            
            // SetProcessDPIAware exists only from Windows major version 6 on, so it is called only
            // there (elsewhere, as under Mono, the version is the kernel's).
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6) SetProcessDPIAware();
            
            // Runs last because InitBMP builds its bitmap with FormGraphics.
            InitBMP();
        }
        
        /// <summary>
        /// Runs on the form thread. readbuffer is filled before Resume, so the waiting NextChar
        /// finds a character when it continues. The Invoke runs SetIOPanelInVisible at once, since
        /// this is already the form's thread.
        /// </summary>
        public static void EnterButtonClick(object Sender, EventArgs e)
        {
            if (!IOPanel.Visible) return;
            readbuffer = InputTextBox.Text+System.Environment.NewLine;
            IOPanel.Invoke(new SetIOPanelInVisibleCaller(SetIOPanelInVisible));
            MainThread.Resume();
        }
        
        /// <summary>
        /// Undoes SetIOPanelVisible: it hides the panel, gives focus back to the drawing control
        /// and shrinks the form by the text box's height.
        /// </summary>
        public static void SetIOPanelInVisible()
        {
            IOPanel.Visible=false;
            GraphABC.GraphABC.MainForm().ActiveControl=MainControl;
            GraphABC.GraphABC.MainForm().Height = GraphABC.GraphABC.MainForm().Height - InputTextBox.Height;
        }
        
        /// <summary>
        /// Takes the same steps as EnterButtonClick, but only for the Return key; other keys leave
        /// the buffer and the panel as they are.
        /// </summary>
        public static void ReadlnTextBoxKeyDown(object Sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!IOPanel.Visible) return;
            if (e.KeyCode==System.Windows.Forms.Keys.Return)
            {
                readbuffer = InputTextBox.Text+System.Environment.NewLine;
                IOPanel.Invoke(new SetIOPanelInVisibleCaller(SetIOPanelInVisible));
                MainThread.Resume();
            }
        }
        
        /// <summary>
        /// The bitmap takes the primary screen's size rather than the window's, so the window can
        /// be enlarged up to screen size with buffer behind every pixel. On a 1920 by 1080 screen
        /// it is 1920 by 1080 and starts all white.
        /// </summary>
        public static void InitBMP()
        {
            int w = GraphABC.GraphABC.ScreenWidth();
            int h = GraphABC.GraphABC.ScreenHeight();
            // This Bitmap constructor takes its resolution from FormGraphics.
            ScreenBitmap = new System.Drawing.Bitmap(w,h, FormGraphics);
            ScreenGraphics = System.Drawing.Graphics.FromImage(ScreenBitmap);
            __buffer = ScreenBitmap;
            ScreenGraphics.FillRectangle(System.Drawing.Brushes.White,0,0,w,h);
        }
        
        public static void EmptyHook() 
        {
            
        }
        
        public static void ChangeFormPos(int l, int t) 
        {
            GraphABC.GraphABC.MainForm().Left=l;
            GraphABC.GraphABC.MainForm().Top=t;
        }

        public static void SetMaximizeBoxInternal(bool b) 
        {
            GraphABC.GraphABC.MainForm().MaximizeBox = b;
        }
        
        public static void SetBorderStyleInternal(System.Windows.Forms.FormBorderStyle st) 
        {
            GraphABC.GraphABC.MainForm().FormBorderStyle = st;
        }

        /// <summary>
        /// Moves to the left edge and down by the height of "a" less one pixel, and starts again at
        /// the top once Y passes the window height. With a 16-pixel line, Y goes 1, 16, 31 and so
        /// on; in a 480-pixel window, the step that takes Y to 481 sets it back to 1.
        /// </summary>
        public static void NextLine()
        {
            writecoords.X = 1;
            writecoords.Y += GraphABC.GraphABC.TextHeight("a")-1;
            if (writecoords.Y>GraphABC.GraphABC.Window().Height) writecoords.Y = 1;
        }

        public static StringFormat TextFormat;
        
        /// <summary>
        /// Must run on the form thread, so NextChar calls it through Invoke. The box is cleared
        /// first so the new entry does not include the last one.
        /// </summary>
        public static void SetIOPanelVisible()
        {
            InputTextBox.Text = "";
            IOPanel.Visible=true;
            GraphABC.GraphABC.MainForm().Height = GraphABC.GraphABC.MainForm().Height + InputTextBox.Height;
            GraphABC.GraphABC.MainForm().ActiveControl=InputTextBox;
        }
    }

    /// <summary>
    /// The window's text input and output. Reads take the entered lines from readbuffer, and a
    /// read that finds it used up shows the input line and suspends MainThread until a line is
    /// entered. Writes draw at writecoords on the window and in the buffer.
    /// </summary>
    public class GraphABCIOSystem : PABCSystem.IOSystem
    {
        /// <summary>
        /// Returns the first buffered character and removes it when take is true. If the buffer is
        /// empty, it shows the input panel on the form thread and waits for that call to finish. It
        /// then suspends the calling thread until an input handler has refilled readbuffer and
        /// resumed it, so it must run on MainThread.
        /// </summary>
        char NextChar(bool take)
        {
            if (GraphABC_implementation______.readbuffer.Length == 0)
            {
                GraphABC.GraphABC.MainForm().Invoke(new System.Windows.Forms.MethodInvoker(GraphABC_implementation______.SetIOPanelVisible));
                GraphABC_implementation______.MainThread.Suspend();
            }
            // After a resume the buffer holds at least Environment.NewLine, so index 0 exists.
            char c = GraphABC_implementation______.readbuffer[0];
            if (take) GraphABC_implementation______.readbuffer = GraphABC_implementation______.readbuffer.Substring(1);
            return c;
        }

        /// <summary>
        /// Passes over blanks and line ends, then takes the characters up to the next blank.
        /// </summary>
        string ReadWord()
        {
            while (char.IsWhiteSpace(NextChar(false))) NextChar(true);
            // The loop below stops at whitespace or at the end of the buffer without asking for
            // more input, so a word never spans two entries and the whitespace after it stays
            // buffered. For "12 34\r\n" the first call returns "12" and leaves " 34\r\n"; the next
            // skips the blank, returns "34" and leaves "\r\n".
            string s = "";
            while (GraphABC_implementation______.readbuffer.Length > 0 && !char.IsWhiteSpace(GraphABC_implementation______.readbuffer[0])) s += NextChar(true);
            return s;
        }

        /// <summary>
        /// Each numeric read parses one word with the invariant culture, so 3.5 is a valid double
        /// under any locale. A word that is not a number, or is out of range for the type, makes
        /// Convert throw.
        /// </summary>
        public void read(ref int x) { x = Convert.ToInt32(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref double x) { x = Convert.ToDouble(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// Takes the next character as it is, blanks and line ends included, and waits for input
        /// when the buffer is empty.
        /// </summary>
        public void read(ref char x) { x = NextChar(true); }
        public void read(ref byte x) { x = Convert.ToByte(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref sbyte x) { x = Convert.ToSByte(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref short x) { x = Convert.ToInt16(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref ushort x) { x = Convert.ToUInt16(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref uint x) { x = Convert.ToUInt32(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref long x) { x = Convert.ToInt64(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref ulong x) { x = Convert.ToUInt64(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref float x) { x = Convert.ToSingle(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }
        public void read(ref bool x) { x = Convert.ToBoolean(ReadWord(), System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// Takes the rest of the current line without its line end.
        /// </summary>
        public void read(ref string x)
        {
            // Waits for input if the buffer is empty. The line end is left in place, so a second
            // string read on the same line yields "": for "abc\r\n", x becomes "abc" and the
            // buffer keeps "\r\n".
            NextChar(false);
            int n = GraphABC_implementation______.readbuffer.IndexOfAny(new char[] { '\r', '\n' });
            x = GraphABC_implementation______.readbuffer.Substring(0, n);
            GraphABC_implementation______.readbuffer = GraphABC_implementation______.readbuffer.Substring(n);
        }

        /// <summary>
        /// The buffer holds one line, so dropping the rest of the line empties it.
        /// </summary>
        public void readln()
        {
            // Waits for a line if nothing is buffered, so a readln on its own still pauses until a
            // line is entered.
            NextChar(false);
            GraphABC_implementation______.readbuffer = "";
        }

        public void write(object obj)
        {
            // Uses invariant formatting, so 2.5 is written as "2.5" under any locale.
            string s = Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
            // Takes the same lock as ResizeHelper and OnPaint, so FormGraphics is not replaced and
            // the buffer is not painted while text is drawn.
            lock (GraphABC_implementation______.MainControl)
            {
                GraphABC_implementation______.FormGraphics.DrawString(s, GraphABC_implementation______._Font.Font, GraphABCHelper.GraphABCHelper._CurrentTextBrush, GraphABC_implementation______.writecoords, GraphABC_implementation______.TextFormat);
                // The window copy shows at once, and the bitmap copy is what repaints bring back.
                GraphABC_implementation______.ScreenGraphics.DrawString(s, GraphABC_implementation______._Font.Font, GraphABCHelper.GraphABCHelper._CurrentTextBrush, GraphABC_implementation______.writecoords, GraphABC_implementation______.TextFormat);
                // Only X moves, so text runs on past the right edge until writeln calls NextLine.
                GraphABC_implementation______.writecoords.X += (int)GraphABC_implementation______.ScreenGraphics.MeasureString(s, GraphABC_implementation______._Font.Font, GraphABC_implementation______.writecoords, GraphABC_implementation______.TextFormat).Width;
            }
        }

        /// <summary>
        /// Writes the pointer's address as an IntPtr value.
        /// </summary>
        public unsafe void write(void* p) { write(new IntPtr(p)); }

        /// <summary>
        /// Moves the write position only; nothing is drawn.
        /// </summary>
        public void writeln() { GraphABC_implementation______.NextLine(); }

        public char read_symbol() { return NextChar(true); }

        /// <summary>
        /// Returns the next character as an int without removing it, waiting for input if the
        /// buffer is empty.
        /// </summary>
        public int peek() { return NextChar(false); }
    }

    /// <summary>
    /// A marker attribute with no members, placed on the implementation class.
    /// </summary>
    public class GraphABCImplMarkerAttribute : Attribute { }
}
