using System;
using System.Windows.Forms;

namespace Laughing_Coin_Flip
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Returns once Form1 closes, which mnuExit triggers.
            Application.Run(new Form1());
        }
    }
}
