#:project src/Security.csproj
using System;


namespace MilaDex
{
    public class Example
    {
        public static void Main(string[] args)
        {
            // Print the mark of each GovTalk message file named on the command line.
            Mark mark = new Mark();
            foreach (string strFile in args)
                Console.WriteLine(mark.MakeMark(strFile, true));
        }
    }
}
