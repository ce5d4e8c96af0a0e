/*
 * Static fields shared by Input, the main loop and both Viewport objects; each flag stays set
 * until the code that handles it clears it.
 */
namespace TotalExplorer
{
    class Global
    {

        /// <summary>
        /// -1 is a pane's top row; folders come next, then files.
        /// </summary>
        public static int cursorIndex = -1;
        public static bool enter = false;
        public static int usingIdViewport = 0;
        public static bool drawHelp = false;
        public static bool copy = false;
        public static bool selectDrive = false;
        public static string selectedDisc;
        public static bool delete = false;
        public static bool move = false;
    }
}
