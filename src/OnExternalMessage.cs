using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to this script, this program is executed whenever
	/// a (ExternalMessageEvent) is fired in the listening range of this program (by an external application).
	/// </summary>
	[Help("en","Program to be executed when a message from the web container is received.")]
	[Help("es","Programa que se ejecutar\u00e1 cada vez que un mensaje del contenedor web sea recibido.")]
	[AddComponentMenu("")]
	public sealed class OnExternalMessage : EventProgram
	{
		//* Parameters ---------------------------------------------------------------------------------------------------

		private Parameter messageParam;

		//* Termination --------------------------------------------------------------------------------------------------

		protected override void OnReset()
		{
			// On reset the settings are hidden, since this program has none to show.
			HideSettings();
		}

		//* Load ---------------------------------------------------------------------------------------------------------

		protected override void OnLoad()
		{
			// Initializes the external message controller on load so messages from the web
			// container can reach the listeners.
			ExternalMessageController.Init();
		}

		//* Initialization -----------------------------------------------------------------------------------------------

		protected override void CacheParameters()
		{
			messageParam = GetParameter("Message");
		}

		//* Controller ---------------------------------------------------------------------------------------------------

		protected override void RegisterAsListener()
		{
			// Listens only through the static list; the message is not tied to any object in the
			// scene.
			ExternalMessageEvent.AddListener(this);
		}

		protected override void UnRegisterAsListener()
		{
			ExternalMessageEvent.RemoveListener(this);
		}

		//* React to events ----------------------------------------------------------------------------------------------

		protected override void SetParameters(GFEvent e)
		{
			ExternalMessageEvent eme = e as ExternalMessageEvent;
			// Only string, integer and float messages set the parameter; any other data type
			// leaves its previous value.
			switch(eme.dataType)
			{
				// Each case reads the matching field, so a message must carry the field that
				// agrees with its data type.
				case DataType.String : messageParam.SetValue(eme.stringMessage);break;
				case DataType.Integer : messageParam.SetValue(eme.intMessage);break;
				case DataType.Float : messageParam.SetValue(eme.floatMessage);break;
			}
		}
	}
}
