/*
 * Starts the program by running the UHFMain form on a multithreaded-apartment main thread.
 */
using System;
using System.Windows.Forms;
using SampleUHFAt900;

namespace PVID_UHF_CE_Application
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new UHFMain());
        }
    }
}
