using UnityEngine;

public static class Util
{
  public static string TrimCharacters(string stringToTrim, string charactersToRemove)
  {
    foreach (char c in charactersToRemove)
    {
      for (int i = 0; i < stringToTrim.Length; ++i)
      {
        // Remove(i--, 1) drops the match alone and looks at the same index again, so "ab--cd" with "-" gives "abcd".
        if (stringToTrim[i] == c)
          stringToTrim = stringToTrim.Remove(i--, 1);
      }
    }

    return stringToTrim;
  }
}
