using UnityEngine;

public static class Util
{
  public static string TrimCharacters(string stringToTrim, string charactersToRemove)
  {
    foreach (char c in charactersToRemove)
    {
      for (int i = 0; i < stringToTrim.Length; ++i)
      {
        // Remove(i) drops everything from the first match onward, so "ab-cd" with "-" gives "ab".
        if (stringToTrim[i] == c)
          stringToTrim = stringToTrim.Remove(i);
      }
    }

    return stringToTrim;
  }
}
