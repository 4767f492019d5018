// Installer stand-in: the real installer is not rebuilt here. Started by the program after an
// update, it only records that it was started, in installer-started.txt beside itself.
using System;
using System.IO;

class Installer
{
    static void Main()
    {
        File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "installer-started.txt", DateTime.Now + " installer started\n");
    }
}
