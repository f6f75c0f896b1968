using System;

/// <summary>
/// The start: dotnet run --project play [-- PREFS_FILE], then one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var start = new Start(args.Length > 0 ? args[0] : null, Console.WriteLine);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!start.Command(line)) break;
        }
    }
}
