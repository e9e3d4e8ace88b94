using Xunit;

namespace GameFlow.Tests
{
	public class StartTests : TestHost
	{
		[Fact]
		public void OnStartProgramRunsItsActionOnceAfterTheStart()
		{
			OnStart program = NewOnStart();
			program.AddAction<HelloWorld>();

			Start(10);

			Assert.Equal(1, Count(console, "Hello, World!"));
			Assert.True(program.finished);
		}
	}
}
