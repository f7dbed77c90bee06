/*
 * Prints a blank line, waits for one console line, then prints another.
 */
using System;

internal class Module1
{
    private static void Main2()
    {
        Console.WriteLine("");
        Console.ReadLine();
        Console.WriteLine("");
    }
}
