/*
 * Runs one printer test; on any exception it prints the exception and waits for ENTER so the
 * message stays visible.
 */
using System;

namespace Console_POSPrinterConsumerLongPollingSample
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                POSPrinterTest test = new POSPrinterTest();
                test.Test();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.ReadLine();
            }
            
        }
    }
}
