/*
 * Runs a two-pane console file manager: two Viewport objects list folders side by side, and one
 * endless loop redraws them, reacts to the flags in Global and then reads a single key. Input only
 * turns that key into changes of Global fields, and the loop and Viewport.Update act on them
 * during the next pass, so every action shows up only after the following keypress. Copy, Delete
 * and Move each draw their own yes/no screen, act on the entry under the cursor in the active pane
 * and use the other pane's folder as the destination. Their closing prompt is answered by the
 * loop's own ReadKey, so that key also reaches Input.
 */
using System;
using System.Threading;
using System.IO;

namespace TotalExplorer
{
    class Program
    {
        
        /// <summary>
        /// Both panes start at the root of the drive that holds the working directory; the third
        /// argument is the column each frame starts at, and since a frame is 36 columns wide, 7 and
        /// 43 place the panes edge to edge.
        /// </summary>
        static void Main(string[] args)
        {
            Console.CursorVisible = false;
            // The console window can be resized only on Windows, so the enlargement is skipped on
            // other systems.
            if (OperatingSystem.IsWindows())
            {
                Console.WindowWidth += 6;
                Console.WindowHeight += 10;
            }
            Console.Title = "TotalExplorer";
            

            Viewport vp1 = new Viewport(0, Path.GetPathRoot(Environment.CurrentDirectory), 7);
            Viewport vp2 = new Viewport(1, Path.GetPathRoot(Environment.CurrentDirectory), 43);

            Console.BackgroundColor = ConsoleColor.DarkBlue;
            Console.Clear();
            Intro();
            // The intro stays on screen for two seconds before the first pass of the loop clears
            // it.
            Thread.Sleep(2000);
            while (true)
            {
                /* GET DATA FOR BOTH VIEWPORTS */
                
                Console.BackgroundColor = ConsoleColor.DarkBlue;
                // Each pass clears and repaints everything. Both panes are updated before drawing,
                // so a pending Enter is acted on and cursorIndex is clamped to the active pane's
                // listing before any handler below reads it.
                Console.Clear();
                vp1.Update();
                vp2.Update();
                vp1.Draw();
                vp2.Draw();

                    
                // Help text for Help.
                string textNapoveda = "Pro nápovědu";
                string textF1 = "stiskněte F1";
                // The two hint lines are written vertically, one character per row from row 1, in
                // the columns four and two from the right edge of the window.
                for (int i = 0; i < textNapoveda.Length; i++)
                {
                    Console.SetCursorPosition(Console.WindowWidth - 4, i+1);
                    Console.Write(textNapoveda[i]);
                }
                for (int i = 0; i < textF1.Length; i++)
                {
                    Console.SetCursorPosition(Console.WindowWidth - 2, i+1);
                    Console.Write(textF1[i]);
                }

                // Help replaces the panes on screen and stays visible because the loop then blocks
                // in ReadKey; the key that closes it is also passed to Input, so an arrow both
                // leaves the help and moves the cursor.
                if (Global.drawHelp)
                {
                    Console.Clear();
                    Help();
                    Global.drawHelp = false;
                }
                // SelectDisc returns only after Enter has stored a drive, and the choice goes to
                // the pane that is active. cursorIndex is left as it was and gets clamped to the
                // new listing by the next Update.
                if (Global.selectDrive)
                {
                    SelectDisc();

                    if (Global.selectedDisc != null)
                    {
                        if (Global.usingIdViewport == 0)
                            vp1.aktualniSlozka = new DirectoryInfo(Global.selectedDisc);
                        else
                            vp2.aktualniSlozka = new DirectoryInfo(Global.selectedDisc);
                    }
                    
                    Global.selectDrive = false;
                }
                // Copy, Delete and Move run after both panes were drawn, and each leaves its own
                // result screen up until the next key; the panes show the changed folders only on
                // the pass after that.
                if (Global.copy)
                {
                    Copy(vp1, vp2);
                    Global.copy = false;
                }
                if (Global.delete)
                {
                    Console.Clear();
                    Delete(vp1, vp2);
                    Global.delete = false;
                }
                if (Global.move)
                {
                    Console.Clear();
                    Move(vp1, vp2);
                    Global.move = false;
                }
                // Blocks for one key. ReadKey also echoes the key at the cursor position, and the
                // Clear at the top of the next pass wipes it.
                Input(Console.ReadKey().Key);
            }
        }
        /// <summary>
        /// Change global.variables based on Console key pressed
        /// </summary>
        /// <param name="key">Key which was pressed</param>
        private static void Input(ConsoleKey key)
        {
            if (key == ConsoleKey.UpArrow)
                Global.cursorIndex -= 1;
            else if (key == ConsoleKey.DownArrow)
                Global.cursorIndex += 1;
            else if (key == ConsoleKey.Enter)
                Global.enter = true;
            else if (key == ConsoleKey.Tab)
            {
                // Tab switches the active pane between 0 and 1 and puts the cursor on the top row,
                // since the old index belongs to the other pane's listing.
                Global.usingIdViewport = Global.usingIdViewport != 0 ? 0 : 1;
                Global.cursorIndex = -1;
            }
            else if (key == ConsoleKey.F1)
                Global.drawHelp = true;
            else if (key == ConsoleKey.F5)
                Global.selectDrive = true;
            else if (key == ConsoleKey.C)
                Global.copy = true;
            else if (key == ConsoleKey.D)
            {
                // Delete, like Copy and Move, needs no argument here: the handler reads the active
                // pane and cursorIndex from Global itself.
                Global.delete = true;
            }
            else if (key == ConsoleKey.M)
            {
                Global.move = true;
            }
        }
        /// <summary>
        /// Prints the help menu and all usable keys.
        /// </summary>
        private static void Help()
        {
            Console.WriteLine("Šipkami nahoru a dolů se pohybujete v okně");
            Console.WriteLine("---------");
            Console.WriteLine("Klávesou TAB přepínáte mezi okny");
            Console.WriteLine("---------");
            Console.WriteLine("Klávesou F5 přejdete do nabídky výběru disk pro aktuální okno");
            Console.WriteLine("---------");
            Console.WriteLine("Klávesou C přejdete do režimu kopírování vybraného souboru/adresáře " +
                "\nv aktuálním okně, do okna druhého");
            Console.WriteLine("---------");
            Console.WriteLine("Klávesou M přejdete do režimu přesouvání vybraného souboru/adresáře " +
                "\nv aktuálním okně, do okna druhého");
            Console.WriteLine("---------");
            Console.WriteLine("Klávesou D smažete vybraný adresář/soubor");
            Console.WriteLine("\nJakoukoliv klávesou opustíte nápovědu");
        }
        /// <summary>
        /// Select disc for current viewport.
        /// </summary>
        private static void SelectDisc()
        {
            int index = 0;
            string[] drives = Directory.GetLogicalDrives();
            while (true)
            {
                Console.Clear();
                // The pane number shown is usingIdViewport plus one, so pane 0 appears as 1.
                Console.WriteLine("Vyberte disk pro aktuální okno (" + (Global.usingIdViewport + 1) + "):");
                for (int i = 0; i < drives.Length; i++)
                {
                    if (i == index)
                        Console.BackgroundColor = ConsoleColor.DarkCyan;
                    else
                        Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine(drives[i]);
                    // The background is reset after every line so that the highlight covers only
                    // the chosen drive and no later output.
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                }
                ConsoleKey key = Console.ReadKey().Key;
                if (key == ConsoleKey.UpArrow)
                    index -= 1;
                else if (key == ConsoleKey.DownArrow)
                    index += 1;
                else if (key == ConsoleKey.Enter)
                {
                    Global.selectedDisc = drives[index];
                    break;
                }
                // index wraps around: with three drives, Up from 0 gives -1, which becomes 2, and
                // Down from 2 gives 3, which becomes 0.
                if (index > drives.Length - 1)
                    index = 0;
                else if (index < 0)
                    index = drives.Length - 1;
            }
            return;
        }
        /// <summary>
        /// Copie selected file or directory from current viewport to other.
        /// </summary>
        /// <param name="vp1">First viewport from main</param>
        /// <param name="vp2">Second viewport from main</param>
        private static void Copy(Viewport vp1, Viewport vp2)
        {
            // index is the highlighted answer: 0 for ANO, 1 for NE.
            int index = 0;
            // Set only after ANO is confirmed; the copy itself runs on the pass after that.
            bool enter = false;
            while (true)
            {
                Console.Clear();
                // The top row (the parent link or the disk label) has no entry to copy, so the
                // method leaves at once and the main loop's ReadKey waits on the message.
                if (Global.cursorIndex == -1)
                {
                    Console.WriteLine("Kořenový adresář nelze zkopírovat!");
                    Console.WriteLine("Pro pokračování stiskněte mezerník");
                    return;
                }
                else if (Global.usingIdViewport == 0)
                {

                    // cursorIndex runs over folders first, then files, and the Update of this pane
                    // has already clamped it, so one of the two branches applies. Example: with 3
                    // folders, index 1 is slozky[1] and index 4 is soubory[1].
                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp1.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete zkopírovat složku " + vp1.slozky[Global.cursorIndex].Name +
                        " do adresáře " + vp2.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // The folder is recreated under the destination with its own name.
                                // Any exception from Helper.DirectoryCopy, such as a file that
                                // already exists there, lands in the catch, and files copied
                                // before it stay in place.
                                Helper.DirectoryCopy(vp1.slozky[Global.cursorIndex].FullName, Path.Combine(vp2.aktualniSlozka.FullName, vp1.slozky[Global.cursorIndex].Name));
                                Console.WriteLine("Adresář byl zkopírován se všemi soubory a podsložkami");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Adresář se nepodařilo zkopírovat");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                    else if (Global.cursorIndex >= vp1.slozky.Count)
                    {
                        // Files follow the folders, so cursorIndex minus slozky.Count is the
                        // position in soubory.
                        Console.WriteLine("Opravdu chcete zkopírovat soubor " +
                        vp1.soubory[Global.cursorIndex - vp1.slozky.Count] + " do adresáře " + vp2.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // File.Copy without an overwrite argument throws when the
                                // destination already exists, so a same-named file is reported as
                                // a failed copy and not replaced.
                                File.Copy(vp1.soubory[Global.cursorIndex - vp1.slozky.Count].FullName,
                                    Path.Combine(vp2.aktualniSlozka.FullName, vp1.soubory[Global.cursorIndex - vp1.slozky.Count].Name));
                                Console.WriteLine("Soubor byl zkopírován");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo zkopírovat");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                }
                else
                {
                    // Same steps as the branch above with the panes swapped: entries come from vp2
                    // and go into vp1's current folder.
                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp2.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete zkopírovat složku " + vp2.slozky[Global.cursorIndex] +
                        " do adresáře " + vp1.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            if (enter)
                            {
                                try
                                {
                                    // The new folder is named after the source folder and placed
                                    // inside vp1's current folder.
                                    Helper.DirectoryCopy(vp2.slozky[Global.cursorIndex].FullName, Path.Combine(vp1.aktualniSlozka.FullName, vp2.slozky[Global.cursorIndex].Name));
                                    Console.WriteLine("Adresář byl zkopírován se všemi soubory a podsložkami");
                                }
                            catch (Exception)
                                {
                                    Console.WriteLine("Adresář se nepodařilo zkopírovat");
                                }
                                Console.WriteLine("Pro pokračování stiskněte mezerník");
                                return;

                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;

                        }
                    }
                    else if (Global.cursorIndex >= vp2.slozky.Count)
                    {
                        // With vp2 active, the file index is likewise shifted by vp2's folder
                        // count.
                        Console.WriteLine("Opravdu chcete zkopírovat soubor " +
                        vp2.soubory[Global.cursorIndex - vp2.slozky.Count] + " do adresáře " + vp1.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {   
                            
                                // An existing file of the same name in vp1's folder makes
                                // File.Copy throw, and the failure message is shown.
                                File.Copy(vp2.soubory[Global.cursorIndex - vp2.slozky.Count].FullName,
                                    Path.Combine(vp1.aktualniSlozka.FullName, vp2.soubory[Global.cursorIndex - vp2.slozky.Count].Name));
                                Console.WriteLine("Soubor byl zkopírován");
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo zkopírovat");
                            }
                                return;
                        }
                    }
                }
                    
                // The answer menu is drawn under the question; the highlighted answer gets the
                // DarkCyan background.
                if (index == 0)
                {
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("NE");
                }
                else
                {
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("NE");
                }
                Console.BackgroundColor = ConsoleColor.DarkBlue;

                // Up and Down move between the two answers; Enter on NE prints the continue prompt
                // and returns without touching any file.
                ConsoleKey key = Console.ReadKey().Key;
                if (key == ConsoleKey.UpArrow)
                    index -= 1;
                else if (key == ConsoleKey.DownArrow)
                    index += 1;
                else if (key == ConsoleKey.Enter)
                {
                    if (index == 1)
                    {
                        Console.WriteLine("Pro pokračování stiskněte mezerník");
                        return;
                    }
                    enter = true;
                }
                // index wraps between 0 and 1, so either arrow simply switches the answer.
                if (index > 1)
                    index = 0;
                else if (index < 0)
                    index = 1;
            }

        }
        /// <summary>
        /// Delete selected file or directory.
        /// </summary>
        /// <param name="vp1">First viewport from main.</param>
        /// <param name="vp2">Second viewport from main.</param>
        private static void Delete(Viewport vp1, Viewport vp2)
        {
            int index = 0;
            bool enter = false;

            while (true)
            {

                Console.Clear();
                // The top row has no entry behind it, so the method leaves with a message and the
                // main loop waits for a key.
                if (Global.cursorIndex == -1)
                {
                    Console.WriteLine("Nelze smazat kořenový adresář");
                    Console.WriteLine("Pro pokračování stiskněte mezerník");
                    return;
                }
                if (Global.usingIdViewport == 0)
                {

                    // The prompt shows the full path so the user sees exactly which folder goes.
                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp1.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete smazat složku " + vp1.slozky[Global.cursorIndex].FullName +
                        " se všemi soubory a podsložkami obsažené v ní?");
                        if (enter)
                        {
                            try
                            {
                                // The true argument makes the delete recursive, so the folder goes
                                // with all its files and subfolders. If it throws partway, the
                                // items already removed stay removed.
                                Directory.Delete(vp1.slozky[Global.cursorIndex].FullName, true);
                                Console.WriteLine("Složka byla smazána");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo odstranit");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                    else if (Global.cursorIndex >= vp1.slozky.Count)
                    {
                        // The file's position in soubory is cursorIndex minus the number of
                        // folders listed before it.
                        Console.WriteLine("Opravdu chcete soubor " + vp1.soubory[Global.cursorIndex - vp1.slozky.Count].FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // File.Delete removes only the file; the pane picks up the change
                                // on its next Update.
                                File.Delete(vp1.soubory[Global.cursorIndex - vp1.slozky.Count].FullName);
                                Console.WriteLine("Soubor byl smazán");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo odstranit");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                }
                else
                {
                    // The same two branches for vp2 when it is the active pane.
                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp2.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete smazat složku " + vp2.slozky[Global.cursorIndex].FullName +
                        " se všemi soubory a podsložkami obsažené v ní?");
                        if (enter)
                        {
                            try
                            {
                                // Recursive delete of the folder under vp2's cursor.
                                Directory.Delete(vp2.slozky[Global.cursorIndex].FullName, true);
                                Console.WriteLine("Složka byla smazána");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo odstranit");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                    else if (Global.cursorIndex >= vp2.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete soubor " + vp2.soubory[Global.cursorIndex - vp2.slozky.Count].FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // The file index is again shifted by vp2's folder count.
                                File.Delete(vp2.soubory[Global.cursorIndex - vp2.slozky.Count].FullName);
                                Console.WriteLine("Soubor byl smazán");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo odstranit");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                }


                // Same two-answer menu as in Copy: 0 highlights ANO, 1 highlights NE.
                if (index == 0)
                {
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("NE");
                }
                else
                {
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("NE");
                }
                Console.BackgroundColor = ConsoleColor.DarkBlue;

                ConsoleKey key = Console.ReadKey().Key;
                if (key == ConsoleKey.UpArrow)
                    index -= 1;
                else if (key == ConsoleKey.DownArrow)
                    index += 1;
                else if (key == ConsoleKey.Enter)
                {
                    // Enter on NE leaves without deleting; Enter on ANO only sets enter, and the
                    // deletion happens on the next pass of the loop.
                    if (index == 1)
                    {
                        Console.WriteLine("Pro pokračování stiskněte mezerník");
                        return;
                    }
                    enter = true;
                }
                if (index > 1)
                    index = 0;
                else if (index < 0)
                    index = 1;
            }

        }
        /// <summary>
        /// Moves file or directory from one viewport to another.
        /// </summary>
        /// <param name="vp1">First viewport from main.</param>
        /// <param name="vp2">Second viewport from main.</param>
        private static void Move(Viewport vp1, Viewport vp2)
        {
            int index = 0;
            bool enter = false;
            while (true)
            {
                Console.Clear();
                // The top row cannot be moved, so the method returns with a message.
                if (Global.cursorIndex == -1)
                {
                    Console.WriteLine("Nelze přesunout kořenový adresář");
                    Console.WriteLine("Pro pokračování stiskněte mezerník");
                    return;
                }
                else if (Global.usingIdViewport == 0)
                {

                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp1.slozky.Count)
                    {
                        Console.WriteLine("Opravdu chcete zkopírovat složku " + vp1.slozky[Global.cursorIndex].Name +
                        " do adresáře " + vp2.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // Copies the folder tree into the other pane's folder under its
                                // own name; Directory.Delete below is reached only if this
                                // finished without an exception.
                                Helper.DirectoryCopy(vp1.slozky[Global.cursorIndex].FullName, Path.Combine(vp2.aktualniSlozka.FullName, vp1.slozky[Global.cursorIndex].Name));
                                // Recursive delete of the source, done only after the copy
                                // succeeded.
                                Directory.Delete(vp1.slozky[Global.cursorIndex].FullName, true);
                                Console.WriteLine("Adresář byl přesunut se všemi soubory a podsložkami");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Adresář se nepodařilo přesunout");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                    else if (Global.cursorIndex >= vp1.slozky.Count)
                    {
                        // Files come after folders, so the file index is cursorIndex minus the
                        // folder count.
                        Console.WriteLine("Opravdu chcete přesunout soubor " +
                        vp1.soubory[Global.cursorIndex - vp1.slozky.Count] + " do adresáře " + vp2.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {
                                // File.Copy refuses an existing destination, so a same-named file
                                // in the target folder stops the move before the source is
                                // deleted.
                                File.Copy(vp1.soubory[Global.cursorIndex - vp1.slozky.Count].FullName,
                                    Path.Combine(vp2.aktualniSlozka.FullName, vp1.soubory[Global.cursorIndex - vp1.slozky.Count].Name));
                                File.Delete(vp1.soubory[Global.cursorIndex - vp1.slozky.Count].FullName);

                                Console.WriteLine("Soubor byl přesunut");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo přesunout");
                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;
                        }
                    }
                }
                else
                {
                    if (Global.cursorIndex > -1 && Global.cursorIndex < vp2.slozky.Count)
                    {
                        // Same steps as the branch above with the panes swapped: from vp2 into
                        // vp1's current folder.
                        Console.WriteLine("Opravdu chcete přesunout složku " + vp2.slozky[Global.cursorIndex] +
                        " do adresáře " + vp1.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            if (enter)
                            {
                                try
                                {
                                    // The copy must finish without an exception before the source
                                    // folder in vp2 is deleted.
                                    Helper.DirectoryCopy(vp2.slozky[Global.cursorIndex].FullName, Path.Combine(vp1.aktualniSlozka.FullName, vp2.slozky[Global.cursorIndex].Name));
                                    Directory.Delete(vp2.slozky[Global.cursorIndex].FullName, true);
                                    Console.WriteLine("Adresář byl přesunut se všemi soubory a podsložkami");
                                }
                                catch (Exception)
                                {
                                    Console.WriteLine("Adresář se přesunout zkopírovat");
                                }
                                Console.WriteLine("Pro pokračování stiskněte mezerník");
                                return;

                            }
                            Console.WriteLine("Pro pokračování stiskněte mezerník");
                            return;

                        }
                    }
                    else if (Global.cursorIndex >= vp2.slozky.Count)
                    {
                        // With vp2 active, the file index is shifted by vp2's folder count.
                        Console.WriteLine("Opravdu chcete přesunout soubor " +
                        vp2.soubory[Global.cursorIndex - vp2.slozky.Count] + " do adresáře " + vp1.aktualniSlozka.FullName + "?");
                        if (enter)
                        {
                            try
                            {

                                // The source is deleted only after this copy into vp1's folder has
                                // finished.
                                File.Copy(vp2.soubory[Global.cursorIndex - vp2.slozky.Count].FullName,
                                    Path.Combine(vp1.aktualniSlozka.FullName, vp2.soubory[Global.cursorIndex - vp2.slozky.Count].Name));
                                File.Delete(vp2.soubory[Global.cursorIndex - vp2.slozky.Count].FullName);
                                Console.WriteLine("Soubor byl přesunut");
                                Console.WriteLine("Pro pokračování stiskněte mezerník");
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Soubor se nepodařilo přesunout");
                            }
                            return;
                        }
                    }
                }

                // Same two-answer menu as in Copy and Delete.
                if (index == 0)
                {
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("NE");
                }
                else
                {
                    Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.WriteLine("ANO");
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                    Console.WriteLine("NE");
                }
                Console.BackgroundColor = ConsoleColor.DarkBlue;

                ConsoleKey key = Console.ReadKey().Key;
                if (key == ConsoleKey.UpArrow)
                    index -= 1;
                else if (key == ConsoleKey.DownArrow)
                    index += 1;
                else if (key == ConsoleKey.Enter)
                {
                    // Enter on NE leaves without moving anything; Enter on ANO sets enter, and the
                    // move runs on the next pass.
                    if (index == 1)
                    {
                        Console.WriteLine("Pro pokračování stiskněte mezerník");
                        return;
                    }
                    enter = true;
                }
                if (index > 1)
                    index = 0;
                else if (index < 0)
                    index = 1;
            }

        }
        /// <summary>
        /// Intro text
        /// </summary>
        private static void Intro()
        {
            // The blank lines push the banner down from the top of the cleared screen.
            Console.WriteLine("\n\n\n\n\n\n\n\n\n");
            Console.WriteLine(" ______   ______     ______   ______     __ ");
            Console.WriteLine("/\\__  _\\ /\\  __ \\   /\\__  _\\ /\\  __ \\   /\\ \\              ");
            Console.WriteLine("\\/_/\\ \\/ \\ \\ \\/\\ \\  \\/_/\\ \\/ \\ \\  __ \\  \\ \\ \\____           ");
            Console.WriteLine("   \\ \\_\\  \\ \\_____\\    \\ \\_\\  \\ \\_\\ \\_\\  \\ \\_____\\           ");
            Console.WriteLine("    \\/_/   \\/_____/     \\/_/   \\/_/\\/_/   \\/_____/           ");
            Console.WriteLine("                                                          ");
            Console.WriteLine(" ______     __  __     ______   __         ______     ______     ______     ______ ");
            Console.WriteLine("/\\  ___\\   /\\_\\_\\_\\   /\\  == \\ /\\ \\       /\\  __ \\   /\\  == \\   /\\  ___\\   /\\  == \\");
            Console.WriteLine("\\ \\  __\\   \\/_/\\_\\/_  \\ \\  _-/ \\ \\ \\____  \\ \\ \\/\\ \\  \\ \\  __<   \\ \\  __\\   \\ \\  __<");
            Console.WriteLine(" \\ \\_____\\   /\\_\\/\\_\\  \\ \\_\\    \\ \\_____\\  \\ \\_____\\  \\ \\_\\ \\_\\  \\ \\_____\\  \\ \\_\\ \\_\\");
            Console.WriteLine("  \\/_____/   \\/_/\\/_/   \\/_/     \\/_____/   \\/_____/   \\/_/ /_/   \\/_____/   \\/_/ /_/");
            Console.WriteLine("                                             By ZendeTra |  ");
        }
    }
}
