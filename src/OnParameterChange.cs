using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the execution of the (Program) attached to the (EventTrigger) with its (OnParameterChange) event,
	/// this program is executed whenever the value of the relevant (Parameter) in GameFlow changes.
	/// </summary>
	[Help("en","Program to be executed when the value of the specified Parameter changes.")]
	[Help("es","Programa que se ejecutar\u00e1 cuando cambie el valor del (Parameter) especificado.")]
	[AddComponentMenu("")]
	public sealed class OnParameterChange : EventProgram
	{
		/// <summary>
		/// Serialized so the watched parameter is chosen in the inspector.
		/// </summary>
		[SerializeField]
		private Parameter _parameter;

		public Parameter parameter { get {return _parameter;} }

		protected override void RegisterAsListener()
		{
			// With no parameter chosen nothing is registered and the program never fires.
			if(_parameter!=null)
			{
				_parameter.AddListener(this);
			}
		}

		public override void EventReceived(GFEvent e)
		{
			// Filtering still goes through AcceptEvent before anything runs.
			if(AcceptEvent(e))
			{
				// In play mode it runs through the normal path; in edit mode it runs at once
				// through the proxy.
				if(Application.isPlaying)
				{
					Execute();
				}
				else
				{
					// running in edit mode. executes at once.
					ProgramExecutor.proxy.ExecuteProgram(this,false,false,false,true);
				}
			}
		}
	}
}
