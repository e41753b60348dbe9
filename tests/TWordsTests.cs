/*
 * Checks how TWords searches a SQLite database that each test builds from words.sql in the build
 * output folder. The constructor fills a temp file from that script and opens TWords on it, and
 * Dispose deletes the file. Each test runs a search and then drains the matches through GetWord.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Metro
{
    // Each test runs on a fresh database made from data/words.sql.
    public class TWordsTests : IDisposable
    {
        private string databaseFile;
        private TWords words;

        public TWordsTests()
        {
            // GetTempFileName leaves an empty file on disk, which the script then fills with
            // tables and rows.
            databaseFile = Path.GetTempFileName();
            using (SqliteConnection con = new SqliteConnection("Data Source=" + databaseFile))
            {
                con.Open();
                SqliteCommand cmd = con.CreateCommand();
                // All of the script's statements run through this single ExecuteNonQuery call.
                cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "words.sql"));
                cmd.ExecuteNonQuery();
            }
            words = new TWords(databaseFile);
        }

        public void Dispose()
        {
            File.Delete(databaseFile);
        }

        // Reads GetWord until it returns "", as a caller does.
        private List<string> results()
        {
            List<string> found = new List<string>();
            for (string word = words.GetWord(); word != ""; word = words.GetWord())
            {
                found.Add(word);
            }
            // Ordinal sorting makes the expected arrays independent of the order in which rows
            // come back.
            found.Sort(StringComparer.Ordinal);
            return found;
        }

        [Fact]
        public void FindWordsFillsEachGapWithOneLetterFromTheSystemList()
        {
            // CIT is added first, so its absence from the results shows that the default list
            // leaves user words out.
            words.insertWord("cit");

            Assert.True(words.findWords("c t"));
            Assert.Equal(new[] { "CAT", "COT", "CUT" }, results());
            Assert.True(words.findWords("d.g"));
            Assert.Equal(new[] { "DIG", "DOG" }, results());
        }

        [Fact]
        public void FindAnagramsLeavesOutTheTypedWord()
        {
            // The system words need their keys before an anagram search can match them, as
            // UpdateBaseStringsGivesTheSystemWordsTheirKeys checks.
            words.updateBaseStrings();

            Assert.True(words.findAnagrams("listen"));
            Assert.Equal(new[] { "ENLIST", "SILENT", "TINSEL" }, results());
        }

        [Fact]
        public void InsertWordGoesUpperCasedIntoTheUserListWithItsKey()
        {
            Assert.True(words.insertWord("ice cream"));

            // The search fails here because the default list does not cover user words, and
            // switching to User makes the same pattern match.
            Assert.False(words.findWords("ice cream"));
            words.wordList = TWords.wordLists.User;
            Assert.True(words.findWords("ice cream"));
            Assert.Equal(new[] { "ICE CREAM" }, results());
            words.wordList = TWords.wordLists.All;
            // "creamice" matching "ICE CREAM" shows that the stored key ignores the space.
            Assert.True(words.findAnagrams("creamice"));
            Assert.Equal(new[] { "ICE CREAM" }, results());
        }

        [Fact]
        public void UpdateBaseStringsGivesTheSystemWordsTheirKeys()
        {
            Assert.False(words.findAnagrams("stop"));

            Assert.True(words.updateBaseStrings());
            Assert.True(words.findAnagrams("stop"));
            Assert.Equal(new[] { "POTS", "SPOT", "TOPS" }, results());
        }

        [Fact]
        public void GetWordReturnsTheChosenCase()
        {
            foreach ((TWords.wordOptions option, string expected) in new[] {
                (TWords.wordOptions.Upper, "CAT"), (TWords.wordOptions.Lower, "cat"), (TWords.wordOptions.Proper, "Cat") })
            {
                words.wordOption = option;
                // The return value is not checked, since only the letter case of the result
                // matters.
                words.findWords("cat");
                Assert.Equal(new[] { expected }, results());
            }
        }

        [Fact]
        public void ContainsSpacesTellsAPatternFromAWord()
        {
            Assert.True(words.ContainsSpaces("c t"));
            Assert.True(words.ContainsSpaces("c?t"));
            Assert.False(words.ContainsSpaces("cat"));
        }

        [Fact]
        public void SearchThatFindsNothingReturnsFalseAndThenNoWord()
        {
            Assert.False(words.findWords("zzz"));
            // After a failed search, GetWord returns "" on its first call.
            Assert.Equal("", words.GetWord());
        }
    }
}
