/*
 * Reports an executing flag and an execution count, both read-only.
 */
namespace GameFlow
{
	public interface IExecutable
	{
		bool executing { get; }
		int executionCount { get; }
	}
}
