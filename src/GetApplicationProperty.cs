/*
 * Copies one static Application property into _output, chosen by _property. There is no source
 * component: each case reads Application directly at the moment of execution, so values such as
 * internet reachability or isPlaying reflect the current state. Two retired choices log a warning
 * on this GameObject instead of writing. The type of value written depends on the member read, so
 * the receiving variable must suit the selected property.
 */
using System;
using UnityEngine;

namespace GameFlow {
    /// Gets the value of a property of the application.
    [AddComponentMenu("")]
    [Help("en", "Gets the value of a property of the application.")]
    [Help("es", "Lee el valor de una propiedad de la aplicación.")]
    public sealed class GetApplicationProperty: Function {
    
        // *** Exposed properties
    
        [SerializeField] private Property _property;

        /// <summary>
        /// Stored by Unity as integers in saved components, so members must not be reordered.
        /// SrcValue and StreamedBytes stay in place for that reason even though they no longer read
        /// anything.
        /// </summary>
        public enum Property {
            AbsoluteURL,
            BackgroundLoadingPriority,
            Identifier,
            CloudProjectId,
            CompanyName,
            DataPath,
            Genuine,
            GenuineCheckAvailable,
            InstallMode,
            InternetReachability,
            IsConsolePlatform,
            IsEditor,
            IsMobilePlatform,
            IsPlaying,
            IsWebPlayer,
            PersistentDataPath,
            Platform,
            ProductName,
            RunInBackground,
            SandboxType,
            SrcValue,
            StreamedBytes,
            StreamingAssetsPath,
            SystemLanguage,
            TargetFrameRate,
            TemporaryCachePath,
            UnityVersion,
            Version,
            WebSecurityEnabled,
        }
    
        // *** Messages
    
        protected override void OnExecute() {
            // The SetValue overload follows the member's type: strings for paths and names, bools
            // for the Is checks, enums for platform, language, reachability, install mode and
            // sandbox type, and ints for frame rate.
            switch (_property) {
                case Property.AbsoluteURL: _output.SetValue(Application.absoluteURL); break;
                // Enum value of ThreadPriority.
                case Property.BackgroundLoadingPriority: _output.SetValue(Application.backgroundLoadingPriority); break;
                case Property.Identifier: _output.SetValue(Application.identifier); break;
                case Property.CloudProjectId: _output.SetValue(Application.cloudProjectId); break;
                case Property.CompanyName: _output.SetValue(Application.companyName); break;
                case Property.DataPath: _output.SetValue(Application.dataPath); break;
                case Property.Genuine: _output.SetValue(Application.genuine); break;
                case Property.GenuineCheckAvailable: _output.SetValue(Application.genuineCheckAvailable); break;
                case Property.InstallMode: _output.SetValue(Application.installMode); break;
                // Enum value, read anew on each execution.
                case Property.InternetReachability: _output.SetValue(Application.internetReachability); break;
                case Property.IsConsolePlatform: _output.SetValue(Application.isConsolePlatform); break;
                case Property.IsEditor: _output.SetValue(Application.isEditor); break;
                case Property.IsMobilePlatform: _output.SetValue(Application.isMobilePlatform); break;
                case Property.IsPlaying: _output.SetValue(Application.isPlaying); break;
                // Derived from the platform rather than read directly: true only when running as a
                // WebGL player, and false in the editor or on any other build target.
                case Property.IsWebPlayer: _output.SetValue(Application.platform == RuntimePlatform.WebGLPlayer); break;
                // Paths are strings and differ per platform and device.
                case Property.PersistentDataPath: _output.SetValue(Application.persistentDataPath); break;
                case Property.Platform: _output.SetValue(Application.platform); break;
                case Property.ProductName: _output.SetValue(Application.productName); break;
                case Property.RunInBackground: _output.SetValue(Application.runInBackground); break;
                case Property.SandboxType: _output.SetValue(Application.sandboxType); break;
                case Property.SrcValue:
                    // Logs a warning and leaves _output unchanged. StreamedBytes below does the
                    // same.
                    Log.Warning("Property 'Src Value' is obsolete. (Get Application Property)", gameObject); break;
                case Property.StreamedBytes:
                    Log.Warning("Property 'Streamed Bytes' is obsolete. (Get Application Property)", gameObject); break;
                case Property.StreamingAssetsPath: _output.SetValue(Application.streamingAssetsPath); break;
                case Property.SystemLanguage: _output.SetValue(Application.systemLanguage); break;
                // Int. Unity uses -1 for the platform's default rate.
                case Property.TargetFrameRate: _output.SetValue(Application.targetFrameRate); break;
                case Property.TemporaryCachePath: _output.SetValue(Application.temporaryCachePath); break;
                // Version of the engine running the game, as a string.
                case Property.UnityVersion: _output.SetValue(Application.unityVersion); break;
                // The application's own version string from the player settings.
                case Property.Version: _output.SetValue(Application.version); break;
                case Property.WebSecurityEnabled: break;
            }
        }
    }
}
