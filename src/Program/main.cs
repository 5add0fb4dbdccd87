using PABCSystem;

namespace Program
{
    /// <summary>
    /// The start: it runs the GraphABC unit's initialisation, which opens the window, then reads
    /// each entered line and writes it back on the window until the window is closed.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            GraphABC_implementation______.GraphABC_implementation______.RunModuleInit();
            IOSystem io = new GraphABC_implementation______.GraphABCIOSystem();
            string s = "";
            while (true)
            {
                io.read(ref s);
                io.readln();
                io.write(s);
                io.writeln();
            }
        }
    }
}
