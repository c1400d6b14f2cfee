using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Obsalin;

public static class App
{
    /// <summary>
    /// The open forms whose text follows the current language.
    /// </summary>
    public static List<Form> TranslateForms = new List<Form>();

    /// <summary>
    /// Writes a time-stamped line with its type on the console.
    /// </summary>
    public static void Debug(string message, string type)
    {
        Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{type}] {message}");
    }
}
