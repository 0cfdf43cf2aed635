// The phone stand-in's start: it starts the app from its launcher activity, prints the screen,
// then reads one command a line from standard input (see the README) and prints the screen after each.
using System;

namespace Phone
{
    static class Program
    {
        static int Main()
        {
            using (var phone = Driver.Start(typeof(AreaCalc.Droid.MainActivity).Assembly))
            {
                Console.Write(phone.Screen());
                string line;
                while (!phone.Finished && (line = Console.ReadLine()) != null)
                {
                    Console.WriteLine("> " + line);
                    try
                    {
                        if (!phone.Run(line))
                        {
                            break;
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        Console.WriteLine("! " + ex.Message);
                    }
                    Console.Write(phone.Screen());
                }
            }
            return 0;
        }
    }
}
