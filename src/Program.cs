/*
 * Main has an empty body, so running the program does nothing.
 */
namespace WMS
{
    internal class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
