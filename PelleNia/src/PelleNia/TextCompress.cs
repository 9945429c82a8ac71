/*
 * Shortens text word by word: CompressString strips leading and trailing punctuation from each
 * space-separated word, runs the bare word through culture month and day abbreviation, a
 * keyword-file lookup and fixed substring substitutions, then reattaches the punctuation. The
 * helpers are stateless and return their input unchanged when nothing matches.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace PelleNia
{
  public class TextCompress
  {
    private static string CompressMonthName(
      string MonthName)
    {

      // Retrieve the CultureInfo object for the current culture.
      CultureInfo CurCul = CultureInfo.CurrentCulture;

      // Retrieve the DateTimeFormatInfo object
      // from the CultureInfo object.
      DateTimeFormatInfo DTfmt = CurCul.DateTimeFormat;
      // Only the first twelve month names are checked, case-insensitively, so "JANUARY" under an
      // English culture returns "Jan".
      for (int i=0; i<12; i++)
      {
        if (MonthName.ToLower() == DTfmt.MonthNames[i].ToLower())
        {
          return DTfmt.AbbreviatedMonthNames[i];  
        }
      }
      return MonthName;

    }


    private static string CompressDayName(
      string DayName)
    {

      // Retrieve the CultureInfo object for the current culture.
      CultureInfo CurCul = CultureInfo.CurrentCulture;

      // Retrieve the DateTimeFormatInfo object
      // from the CultureInfo object.
      DateTimeFormatInfo DTfmt = CurCul.DateTimeFormat;

      // Same case-insensitive lookup over the seven day names.
      for (int i=0; i<7; i++)
      {
        if (DayName.ToLower() == DTfmt.DayNames[i].ToLower())
        {
          return DTfmt.AbbreviatedDayNames[i];  
        }
      }
      return DayName;

    }

    private static string KeywordCompress(
      string KeywordFile,
      string Word)
    {

      // The resource is opened and scanned from the top on every call.
      Stream ix = MessageManager.GetAssemblyLocalizedTextStream(KeywordFile);
      StreamReader CompressionFile = new StreamReader(ix);
      string LowerWord = Word.ToLower();
      while (true)
      {
        string Line = CompressionFile.ReadLine();
        if (Line == null)
        {
          CompressionFile.Close();
          return Word;
        }
        // Each line holds a key and its replacement separated by one space; keys must be
        // lowercase, since only the word is lowered, and the first match wins.
        string[] fields = Line.Split(' ');
        if (LowerWord == fields[0])
        {
          CompressionFile.Close();
          return fields[1];
        }
      }

    }

    /// <summary>
    /// Drops every space and title-cases each token, e.g. "hello BIG world" becomes
    /// "HelloBigWorld".
    /// </summary>
    private static string CompressAllSpaces(string src)
    {
      StringBuilder Result = new StringBuilder();
      string[] tokens = src.Split(' ');
      foreach(string token in tokens)
      {
        if (token.Length > 0)
        {
          Result.Append(token.Substring(0,1).ToUpper());
          if (token.Length > 1)
          {
            Result.Append(token.Substring(1).ToLower());
          }
        }
      }
      return Result.ToString();
    }

    public static string CompressString(string Source)
    {
      string[] Words = Source.Split(' ');
      StringBuilder Result = new StringBuilder();
      foreach (string CWord in Words)
      {

        // For "(Monday," this gives Prefix "(", Word "Monday" and Suffix ",".
        string Word = CWord;
        string Prefix = "";
        string Suffix = "";
        while (Word.Length > 0)
        {
          char c = Word[0];
          if (Char.IsPunctuation(c))
          {
            Prefix = Prefix + new String(c,1);
            Word = Word.Substring(1);
          }
          else
          {
            break;
          }
        }
        // Suffix is built from the last character inwards, each one put in front, so "hi?!" keeps "?!".
        while (Word.Length > 0)
        {
          char c = Word[Word.Length-1];
          if (Char.IsPunctuation(c))
          {
            Suffix = new String(c,1) + Suffix;
            Word = Word.Substring(0, Word.Length-1);
          }
          else
          {
            break;
          }
        }

        // Each stage feeds the next; the case-sensitive substitutions also rewrite keyword output,
        // e.g. "translate" becomes "transl8", then "xl8".
        Word = CompressMonthName(Word);
        Word = CompressDayName(Word);
        Word = KeywordCompress("CompressionKeywords",Word);
        Word = Word.Replace("ate","8");
        Word = Word.Replace("for","4");
        Word = Word.Replace("ecs","x"); 
        Word = Word.Replace("ex","x"); 
        Word = Word.Replace("trans","x"); 

        // An empty token from consecutive spaces still adds a separator, leaving double spaces.
        if (Result.Length > 0)
        {
          Result.Append(" ");
        }
        Result.Append(Prefix);
        Result.Append(Word);
        Result.Append(Suffix);

      }

      string FinalResult = Result.ToString();
      // Looping is needed because one Replace pass turns three spaces into two.
      while (FinalResult.IndexOf("  ") >= 0)
      {
        FinalResult = FinalResult.Replace("  "," "); // Replace all double spaces by a single space.
      }
      return FinalResult; 

    }
  }
}
