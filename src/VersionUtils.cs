/*
 * Turns dotted version strings into single integers that compare in order, used to test block and
 * engine versions.
 */
using System;
using UnityEngine;

namespace GameFlow {
  public static class VersionUtils {
    public static int[] VersionStringToNumbers(string version) {
      // Removing "b" folds a beta number into the fix field, so "2018.1.0b3" reads as 2018, 1, 3;
      // parts that fail to parse, such as "5f1", stay 0.
      string[] splits = version.Replace("b", "").Split("."[0]);
      int[] result = new int[3];
      for (int i = 0; i < result.Length; ++i) {
        try {
          result[i] = i < splits.Length ? Convert.ToInt32(splits[i]) : 0;
        }
        catch { }
      }

      return result;
    }

    public static int VersionStringToInt(string version) {
      int[] numbers = VersionStringToNumbers(version);
      return VersionNumbersToInt(numbers[0], numbers[1], numbers[2]);
    }

    public static int VersionNumbersToInt(int major, int minor, int fix) {
      // Example: 2018.1.5 gives 2018000000 + 1000 + 5 = 2018001005. A minor or a fix above 999 can
      // run into the next field.
      return (major * 1000000) + (minor * 1000) + fix;
    }

    public static int v10Int = VersionStringToInt("1.0");
  }
}
