/*
 * Saves a PNG screenshot at a given resolution multiplier. The path is read through _pathVar and
 * expanded with this GameObject as context, and the multiplier is read through _sizeVar.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Captures and saves a screenshot as PNG file.")]
	[Help("es", "Guarda una captura de pantalla como archivo en formato PNG.")]
	[AddComponentMenu("")]
	public sealed class CaptureScreenshot: Action
	{
		[SerializeField] private Variable _pathVar;
		[SerializeField] private Variable _sizeVar;
		[SerializeField] private string _path = "";
		[SerializeField] private int _size = 1;


		public CaptureScreenshot():base() {}


		public string url
		{
			get {return StringUtils.Expanded(_pathVar.GetValue(_path), gameObject);}
		}

		public int size
		{
			get {return _sizeVar.GetValue(_size);}
		}


		protected override void OnExecute()
		{
			Execute(url, size);
			Execution.Yield();
		}

		public static void Execute(string path, int size = 1)
		{
			// A null or empty path means no capture is requested.
			if(string.IsNullOrEmpty(path)) return;
			// The multiplier is kept in the range 1 to 8, so 0 becomes 1 and 12 becomes 8. Unity
			// multiplies the screen resolution by it.
			ScreenCapture.CaptureScreenshot(path, Mathf.Clamp(size, 1, 8));
		}
	}
}
