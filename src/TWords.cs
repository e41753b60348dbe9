/*
 * Wraps an OLE DB word database for lookup: pattern search, anagram search, insertion, and
 * rebuilding each word's sorted-letter key. Search methods run a query, keep the open reader in
 * the public dataSet field, and return whether any row matched. Callers then call GetWord
 * repeatedly to pull each match, formatted by wordOption, until it returns an empty string. The
 * wordList field limits searches to one list unless it is set to All. Every query method closes
 * and reopens the single shared connection before it runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;

namespace Metro
{
    public class TWords
    {
        private OleDbConnection con;
        public OleDbDataReader dataSet;

        public wordLists wordList;
        public wordOptions wordOption;


        public enum wordLists { All, System, User }
        public enum wordOptions { Upper, Lower, Proper }

        public TWords(String databaseFile)
        {
            // The Jet 4.0 provider is used, so databaseFile is a path to a Jet database file.
            string constr = "Provider = Microsoft.Jet.OLEDB.4.0; " +
             "Data Source = " + databaseFile;

            con = new OleDbConnection(constr);
            // By default, searches cover only the System list and results come back upper case.
            wordList = wordLists.System;
            wordOption = wordOptions.Upper;
        }

        private string stripSpaces(string word)
        {
            //
            //  Removes spaces from string
            //
            StringBuilder temp = new StringBuilder();

            for (int i = 0; i < word.Length; i++)
            {
                if (word.Substring(i, 1) != " ")
                {
                    temp.Append(word.Substring(i, 1));
                }
            }
            // Only literal space characters are dropped, and the result is upper-cased, so "a b"
            // becomes "AB".
            return temp.ToString().ToUpper();
        }

        private string getBaseString(string word)
        {
            //
            //  Sorts letters in alphabetical order. (ie. CAT --> ACT)
            //
            String temp = stripSpaces(word.ToUpper());
            char[] tempChars;


            tempChars = temp.ToCharArray();
            // Characters sort by code value, so "Tea" becomes "AET". Anagrams share the same key,
            // which is what findAnagrams matches on.
            Array.Sort(tempChars);

            return new string(tempChars);
        }

        public string getProperCase(string word)
        {
            StringBuilder newWord = new StringBuilder();

            // Substring(0, 1) throws on an empty string, so word must be non-empty.
            newWord.Append(word.Substring(0, 1).ToUpper());

            for (int i = 1; i < word.Length; i++)
            {
                newWord.Append(word.Substring(i, 1).ToLower());
            }



            return newWord.ToString();
        }

        private string replaceSpaces(string word)
        {
            StringBuilder newWord = new StringBuilder();

            for (int i = 0; i < word.Length; i++)
            {
                if (Char.IsLetter(word, i) == true)
                {
                    newWord.Append(word.Substring(i,1));

                }
                else
                {
                    // Any non-letter becomes "_", which matches one character in a LIKE pattern.
                    // For example, "C T" becomes "C_T", matching CAT and CUT.
                    newWord.Append("_");
                }
            }
            return newWord.ToString();
        }

        public bool insertWord(string word)
        {

            String tempBS = getBaseString(word);
            // New words always go to the User list, whatever wordList is set to. The list number
            // is written into the SQL text.
            String tempSQL = "INSERT INTO words (word, BaseString, WordList) VALUES (?, ?, " +
                        (int)wordLists.User + ");";



            OleDbCommand cmd = new OleDbCommand(tempSQL);
            // OLE DB binds parameters by their order against the ? markers, not by name, so these
            // two Add calls must stay in this order.
            cmd.Parameters.AddWithValue("@word", word.ToUpper());
            cmd.Parameters.AddWithValue("@baseString", tempBS);

            // Closing first lets this run whether or not an earlier call left the connection open.
            con.Close();
            cmd.Connection = con;
            con.Open();

            // Returns true when at least one row was inserted.
            return ((cmd.ExecuteNonQuery() != 0) ? true : false);
        }

        public bool findWords(string word)
        {

            String tempSQL = "SELECT word FROM words WHERE  word LIKE ? ";
            String temp2;

            // With All, no list condition is added and every list is searched.
            if (wordList != wordLists.All)
            {
                temp2 = "AND WordList = " + (int)wordList + ";";
            }
            else
            {
                temp2 = ";";
            }
            OleDbCommand cmd = new OleDbCommand(tempSQL + temp2);
            cmd.Parameters.AddWithValue("@word", replaceSpaces(word.ToUpper()));
            con.Close();
            cmd.Connection = con;
            con.Open();

            // The reader stays open in dataSet so that GetWord can read the rows later.
            dataSet = cmd.ExecuteReader();
            return dataSet.HasRows;
            
        }

        public string GetWord()
        {
            String tempString;

            // A find method must run first so that dataSet is set. An empty string means there are
            // no more rows.
            if (dataSet.Read())
            {

                tempString = dataSet.GetString(0);
            }
            else
            {
                return "";
            }

            switch (wordOption)
            {
                case wordOptions.Lower :
                {
                    return tempString.ToLower();
                }
                case wordOptions.Upper:
                {
                    return tempString.ToUpper();
                }
                // Proper falls to the default case.
                default:
                {
                    return getProperCase(tempString);
                }
            }
            
        }

        public bool findAnagrams(string word)
        {
            String tempSql, temp2;

            tempSql = "SELECT word from words WHERE  baseString = ? AND " +
                "       word <> ? ";

            if (wordList != wordLists.All)
            {
                temp2 = "AND WordList = " + (int)wordList + ";";
            }
            else
            {
                temp2 = ";";
            }
            
            OleDbCommand cmd = new OleDbCommand(tempSql + temp2 );
            cmd.Parameters.AddWithValue("@baseString", getBaseString(word.ToUpper()));
            cmd.Parameters.AddWithValue("@word", word.ToUpper());

            con.Close();
            cmd.Connection = con;
            con.Open();

            dataSet = cmd.ExecuteReader();
            
            return dataSet.HasRows;
            

        }
        public bool updateBaseStrings()
        {
            String tempSql; 

	      tempSql =	"SELECT word from words ;"; 
	

            OleDbCommand cmd = new OleDbCommand(tempSql );

            con.Close();
            cmd.Connection = con;
            con.Open();

            dataSet = cmd.ExecuteReader();

             // Each row's stored key is recomputed from its word and written back. The method
             // returns true once the loop ends.
             while (dataSet.Read())
             {
                 OleDbCommand cmd2;
                 
                 String tempString;
                 String tempBS;
                 String tempSql2;
                
                 tempString = dataSet.GetString(0);
                 
                 tempBS = getBaseString(tempString);

                 tempSql2 = "UPDATE words SET BaseString = ? WHERE word = ?;";

                 cmd2 = new OleDbCommand(tempSql2);
                 cmd2.Parameters.AddWithValue("@baseString", tempBS);
                 cmd2.Parameters.AddWithValue("@word", tempString);

                 cmd2.Connection = con;
                 cmd2.ExecuteNonQuery(); 
             }

             return true;
            
        }

        public bool ContainsSpaces(string word)
        {
            for(int i=0; i< word.Length; i++)
            {
                // Any non-letter counts, including digits and hyphens, not just spaces. An empty
                // string gives false.
                if (Char.IsLetter(word, i) == false)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
