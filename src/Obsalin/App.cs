/*
 * What the plug-in's forms share: the forms registered for translation, and debug lines written
 * to the console.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string type)
        {
            Console.WriteLine(type + ": " + message);
        }
    }
}
