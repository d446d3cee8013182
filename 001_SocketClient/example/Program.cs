using System;
using SocketClient;
using Windy;

namespace Example
{
    internal static class Program
    {
        private static event KeyEventHandler KeyPressed;

        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: mono Example.exe KEY [KEY ...]");
                return 1;
            }
            KeyPressed += (sender, e) => GlobalLoginVO.KeyLists += e.Key;
            foreach (var key in args)
            {
                KeyPressed(null, new KeypadEvent(key));
            }
            GlobalLoginVO.BarcodeLists.Add("8801234567890");
            GlobalLoginVO.BarcodeLists.Add("8809876543210");
            Console.WriteLine("keys: " + GlobalLoginVO.KeyLists);
            Console.WriteLine("barcodes: " + string.Join(", ", GlobalLoginVO.BarcodeLists.ToArray()));
            return 0;
        }
    }
}
