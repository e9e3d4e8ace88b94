// Stand-in of the Unity engine, written from the callers in src/: Application, Screen, SystemInfo, QualitySettings.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Fixed at true here; Unity's is false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Fixed at false here; Unity's is true when running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        public static RuntimePlatform platform { get; } =
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isConsolePlatform
        {
            get { return platform == RuntimePlatform.PS4 || platform == RuntimePlatform.XboxOne || platform == RuntimePlatform.Switch; }
        }

        public static string unityVersion { get { return "2019.4.0"; } }
        public static string version { get; } = "1.0";
        public static string productName { get; } = "Player";
        public static string companyName { get; } = "DefaultCompany";
        public static string identifier { get; } = "com.DefaultCompany.Player";
        public static string cloudProjectId { get; } = "";
        public static string absoluteURL { get; } = "";
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        /// <summary>
        /// This is the system temp folder here; Unity gives a folder for each application that
        /// persists between runs.
        /// </summary>
        public static string persistentDataPath { get { return Path.GetTempPath(); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static bool genuine { get { return true; } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static ApplicationInstallMode installMode { get { return ApplicationInstallMode.Unknown; } }
        public static ApplicationSandboxType sandboxType { get { return ApplicationSandboxType.NotSandboxed; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static ThreadPriority backgroundLoadingPriority { get { return ThreadPriority.BelowNormal; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        // Sends OnApplicationQuit to every object; the host decides when to stop running frames.
        public static void Quit() { Engine.SendToAll("OnApplicationQuit", null); }

        /// <summary>
        /// Only records the URL for the host; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.openedURL = url; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1920 by 1080 unless the host sets them; Unity's are read-only and
        /// report the current window size.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceName { get { return Environment.MachineName; } }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum ApplicationInstallMode { Unknown = 0 }

    public enum ApplicationSandboxType { NotSandboxed = 1 }

    public enum NetworkReachability { ReachableViaLocalAreaNetwork = 2 }

    public enum ThreadPriority { BelowNormal = 1 }
}
