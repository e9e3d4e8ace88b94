/*
 * A built-in string Variable returning SystemInfo.deviceName, read on each access.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns name of the current device.")]
	[Help("es", "Una Variable integrada que devuelve el nombre del dispositivo en uso.")]
	[AddComponentMenu("")]
	public sealed class BuiltinDeviceName : BuiltinVariable
	{
		/// <summary>
		/// No play-mode check here, so it also returns the device name in edit mode.
		/// </summary>
		public override string stringValue
		{
			get { return SystemInfo.deviceName; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(string);
		}

		protected override string GetVariableId()
		{
			return "Device Name";
		}
	}
}
