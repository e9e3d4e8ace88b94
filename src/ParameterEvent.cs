namespace GameFlow
{
	/// <summary>
	/// Parameter event.
	/// </summary>
	public abstract class ParameterEvent : GFEvent {
		/// <summary>
		/// Parameter that occur the event.
		/// </summary>
		public Parameter parameter;

#pragma warning disable 1591
	/// <summary>
	/// Leaves the parameter unset; the creator must assign it.
	/// </summary>
	public ParameterEvent() { }
#pragma warning restore 1591
}
}
