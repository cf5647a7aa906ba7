// Starts the game as ABand's Program does, with the virtual controller fed from standard input.
using System;
using System.Collections.Generic;

namespace VirtualPad
{
    public static class Program
    {
        public static void Main()
        {
            using( var game = new ABand.Game1() )
            {
                game.Components.Add( new VirtualPad( game, pad => pad.Run( ReadLines() ) ) );
                game.Run();
            }
        }

        private static IEnumerable<string> ReadLines()
        {
            string line;
            while( ( line = Console.ReadLine() ) != null ) yield return line;
        }
    }
}
