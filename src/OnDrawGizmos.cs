using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the Unity callback OnDrawGizmos, this program facilitate us drawing our own gizmos in the Scene view as it will be executed both in edit and play mode.
	/// </summary>
	[Help("en","Use this program to draw your own gizmos in the Scene view.")]
	[Help("es","Usa este programa para dibujar tus propios gizmos en la vista de escena.")]
	[AddComponentMenu("")]
	[HideInSelector]
	public sealed class OnDrawGizmos : Program, IDrawable
	{
		/// <summary>
		/// An empty Update keeps it out of per-frame runs; it is driven from gizmo drawing.
		/// </summary>
		private void Update()
		{}

		public void DrawGizmos(bool selected)
		{
			// A program disabled in the editor draws nothing in either mode.
			if(!enabledInEditor)return;
			// In play mode it runs through the normal path.
			if(Application.isPlaying)
			{
				Execute();
			}
			else if(!ProgramExecutor.executing)
			{
				// In edit mode it runs at once through the proxy, and is skipped while another
				// program is executing so draws do not nest.
				ProgramExecutor.proxy.ExecuteProgram(this,false,false,false,true);
			}
		}
	}
}
