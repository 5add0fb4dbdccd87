using PABCSystem;

namespace GraphABC
{
	public enum BrushStyleType { 	bsSolid, 	bsClear,	bsHatch, bsGradient, bsNone 	}
	/// <summary>
	/// The combined styles take the values 3, 5, 6 and 7, which are the bitwise OR of their single
	/// parts.
	/// </summary>
	public enum FontStyleType { fsNormal, fsBold, fsItalic, fsBoldItalic, fsUnderline, fsBoldUnderline, fsItalicUnderline, fsBoldItalicUnderline 	}

	/// <summary>
	/// The GraphABC unit: the window's form, screen and text measures.
	/// </summary>
	public class GraphABC
	{
		/// <summary>
		/// Set by the form's Shown event; InitGraphABC waits for it.
		/// </summary>
		public static System.Threading.ManualResetEvent FormShown = new System.Threading.ManualResetEvent(false);

		public static System.Windows.Forms.Form MainForm()
		{
			return GraphABC_implementation______.GraphABC_implementation______._MainForm;
		}

		/// <summary>
		/// Starts the form's thread and returns once the form has been shown.
		/// </summary>
		public static void InitGraphABC()
		{
			GraphABC_implementation______.GraphABC_implementation______.MainFormThread = new System.Threading.Thread(GraphABC_implementation______.GraphABC_implementation______.InitForm0);
			GraphABC_implementation______.GraphABC_implementation______.MainFormThread.IsBackground = true;
			GraphABC_implementation______.GraphABC_implementation______.MainFormThread.Start();
			FormShown.WaitOne();
		}

		public static int ScreenWidth()
		{
			return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
		}

		public static int ScreenHeight()
		{
			return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
		}

		/// <summary>
		/// The height in pixels of s in the current font.
		/// </summary>
		public static int TextHeight(string s)
		{
			lock (GraphABC_implementation______.GraphABC_implementation______.MainControl)
				return (int)System.Math.Ceiling(GraphABC_implementation______.GraphABC_implementation______.ScreenGraphics.MeasureString(s, GraphABC_implementation______.GraphABC_implementation______._Font.Font).Height);
		}

		public static GraphABCWindow Window()
		{
			return GraphABC_implementation______.GraphABC_implementation______._Window;
		}
	}

	public class GraphABCWindow
	{
		/// <summary>
		/// The height of the drawing area.
		/// </summary>
		public int Height { get { return GraphABC_implementation______.GraphABC_implementation______.MainControl.Height; } }
	}

	public class GraphABCPen { }

	public class GraphABCBrush { }

	public class GraphABCFont
	{
		/// <summary>
		/// The font that TextHeight and the text output use.
		/// </summary>
		public System.Drawing.Font Font = new System.Drawing.Font("Arial", 10);
	}

	/// <summary>
	/// The drawing control. It fills the form's client area above the input panel and, when
	/// repainted, draws the screen buffer under the lock that ResizeHelper takes.
	/// </summary>
	public class ABCControl : System.Windows.Forms.Control
	{
		public ABCControl(int w, int h)
		{
			Size = new System.Drawing.Size(w, h);
			Dock = System.Windows.Forms.DockStyle.Fill;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			lock (this) e.Graphics.DrawImage(GraphABC_implementation______.GraphABC_implementation______.__buffer, 0, 0);
		}

		/// <summary>
		/// The main form's FormClosing handler: it ends the whole program, since the main thread
		/// may be suspended, waiting for input.
		/// </summary>
		public void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			System.Environment.Exit(0);
		}
	}

	public delegate void SetIOPanelInVisibleCaller();
}
