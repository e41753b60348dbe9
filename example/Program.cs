using System;

namespace Metro
{
    public class Program
    {
        //
        //  Usage: Example <database file> <word>. A word holding any non-letter is a pattern;
        //  any other is looked up for its anagrams.
        //
        public static void Main(string[] args)
        {
            TWords words = new TWords(args[0]);
            bool found;

            words.updateBaseStrings();

            if (words.ContainsSpaces(args[1]) == true)
            {
                found = words.findWords(args[1]);
            }
            else
            {
                found = words.findAnagrams(args[1]);
            }

            if (found == false)
            {
                Console.WriteLine("No words found for " + args[1] + ".");
            }

            for (String word = words.GetWord(); word != ""; word = words.GetWord())
            {
                Console.WriteLine(word);
            }
        }
    }
}
