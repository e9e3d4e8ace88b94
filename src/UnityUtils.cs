namespace GameFlow {
	using UnityEngine;

	public static class UnityUtils {
		/// <summary>
		/// Engine version in the form major*1000000 + minor*1000 + fix, comparable to the constants
		/// below.
		/// </summary>
		public static int versionInt = VersionUtils.VersionStringToInt(Application.unityVersion);
		public static int v2017_2 = VersionUtils.VersionStringToInt("2017.2");
		public static int v2018_1 = VersionUtils.VersionStringToInt("2018.1");
		public static int v2019_1 = VersionUtils.VersionStringToInt("2019.1");
	}
}
