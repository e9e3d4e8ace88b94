using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// The platform that programs see: the one the application runs on, unless set otherwise.
	/// </summary>
	public static class Platform
	{
		private static bool _currentSet, _typeSet;
		private static RuntimePlatform _current;
		private static PlatformType _type;

		public static RuntimePlatform current
		{
			get { return _currentSet ? _current : Application.platform; }
			set { _current = value; _currentSet = true; }
		}

		/// <summary>
		/// Unless set, worked out from the current platform and the device type.
		/// </summary>
		public static PlatformType type
		{
			get
			{
				if (_typeSet) return _type;
				if (current == RuntimePlatform.WebGLPlayer) return PlatformType.Web;
				switch (SystemInfo.deviceType)
				{
					case DeviceType.Handheld: return PlatformType.Mobile;
					case DeviceType.Console: return PlatformType.Console;
					default: return PlatformType.Desktop;
				}
			}
			set { _type = value; _typeSet = true; }
		}
	}
}
