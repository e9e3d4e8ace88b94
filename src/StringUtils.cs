/*
 * String helpers for display names, reversal, title case, UTF-8 bytes and ${...} variable
 * expansion. Expanded stores its GameObject in a static field that its regex callback reads, so
 * the two share state during one call.
 */
namespace GameFlow {
  using System.Text;
  using System.Text.RegularExpressions;

  public static class StringUtils {
    public static bool IsEmptyOrNull(this string s) {
      return s == null || s.Length == 0;
    }

    public static string FirstToUpper(this string s) {
      if (s == null || s.Length == 0)
        return s;

      if (s.Length == 1)
        return s.ToUpper();

      return s.Substring(0, 1).ToUpper() + s.Substring(1);
    }

    /// <summary>
    /// Inserts spaces at case changes and keeps runs of capitals or digits together: "getHTTPValue"
    /// becomes "GetHTTPValue", then "Get HTTP Value", because a lower-case letter after two or more
    /// capitals moves the last capital into the next word.
    /// </summary>
    public static string SplitCamelCase(this string s) {
      s = FirstToUpper(s);
      bool inside = false; // inside lower case word
      StringBuilder result = new StringBuilder();
      int len = 0;

      for (int i = 0; i < s.Length; ++i) {
        string letter = s.Substring(i, 1);
        if ((letter[0] >= "A"[0] && letter[0] <= "Z"[0]) || (letter[0] >= "0"[0] && letter[0] <= "9"[0])) {
          len++;
          if (inside) {
            inside = false;
            result.Append(" ");
          }
        }
        else {
          inside = true;
          // The space goes before the last appended capital, which starts this lower-case word.
          if (len > 1)
            result.Insert(result.Length - 1, " ");
          len = 0;
        }

        result.Append(letter);
      }

      // These rejoin engine type names that the splitting pulled apart; for example "TMP_Text"
      // first becomes "TM P_ Text".
      result.Replace("Game Object", "GameObject");
      result.Replace("Audio Source", "AudioSource");
      result.Replace("Video Player", "VideoPlayer");
      result.Replace("GUI Text", "GUIText");
      result.Replace("Nav Mesh", "NavMesh");
      result.Replace("TM P_ ", "TMP_");

      return result.ToString().Trim();
    }

    /// <summary>
    /// Drops the last length characters; length must lie between 0 and the string length or
    /// Substring throws.
    /// </summary>
    public static string TrimRight(this string s, int length) {
      return s.Substring(0, s.Length - length);
    }

    public static string ReplaceTypeNames(this string s) {
      s = s.Replace("Game Object", "GameObject");
      return s;
    }

    public static string ReplaceAcutes(this string s) {
      s = s.Replace("á", "ú");
      s = s.Replace("é", "ú");
      s = s.Replace("í", "ú");
      s = s.Replace("ó", "ú");
      s = s.Replace("ú", "ú");

      return s;
    }

    public static UnityEngine.GUIContent ToGUIContent(this string s) {
      var content = new UnityEngine.GUIContent(s);
      return content;
    }

    static UnityEngine.GameObject _gameObject;

    public static string Expanded(this string s, UnityEngine.GameObject gameObject) {
      if (s == null || s.Length == 0)
        return "";

      _gameObject = gameObject;
      // Matches ${name}, ${<name>} and ${object<name>}; group 2 holds the plain name, groups 3 and
      // 4 the object name and the variable name.
      string result = Regex.Replace(s, @"\$\{([<]?([^<>}]+)[>]?|([^<>]*)[<]([^>]+)[>])\}", ExpandVariable);
      return result;
    }

    private static string ExpandVariable(Match match) {
      Variable v = null;
      // Without an object part, the name is looked up on the given GameObject first and then
      // through the global Find overload.
      if (match.Groups[3].Value == "") {
        var name = match.Groups[2].Value;
        v = Blocks.Find<Variable>(name, _gameObject, false);
        if (v == null) {
          v = Blocks.Find<Variable>(name);
        }
      }
      else {
        var objName = match.Groups[3].Value;
        UnityEngine.GameObject obj = null;
        // "Built-in" selects the Builtin prefab instead of searching the scene.
        if (objName == "Built-in") {
          obj = Builtin.prefab;
        }
        else
          obj = UnityEngine.GameObject.Find(objName);

        if (obj != null) {
          var name = match.Groups[4].Value;
          v = Blocks.Find<Variable>(name, obj, false);
        }
      }

      // Parameters and unresolved names keep the original ${...} text in the output.
      if (v != null && v.GetType() != typeof(Parameter))
        return v.stringValue;
      else
        return match.Value;
    }

    public static string Inverted(this string s) {
      int len = s.Length;
      StringBuilder result = new StringBuilder();
      for (int i = len - 1; i >= 0; --i) {
        var ch = s.Substring(i, 1);
        result.Append(ch);
      }
      return result.ToString();
    }

    public static byte[] ToByteArray(this string s) {
      return System.Text.Encoding.UTF8.GetBytes(s);
    }

    /// <summary>
    /// Upper-cases the first ASCII lower-case letter after each space and passes every other
    /// character through, so "hello world" gives "Hello World"; surrounding spaces are trimmed.
    /// </summary>
    public static string ToTitleCase(this string s) {
      bool upflag = true;
      StringBuilder result = new StringBuilder();

      for (int i = 0; i < s.Length; ++i) {
        string letter = s.Substring(i, 1);
        if (letter[0] == " "[0]) {
          result.Append(" ");
          upflag = true;
        }
        else {
          if (upflag && letter[0] >= "a"[0] && letter[0] <= "z"[0]) {
            result.Append(letter.ToUpper());
            upflag = false;
          }
          else {
            result.Append(letter);
            upflag = false;
          }
        }
      }
      return result.ToString().Trim();
    }
  }
}
