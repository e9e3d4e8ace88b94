using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>The Timer block, its actions, its condition and OnTimerExpire.</summary>
	public class TimerTests : TestHost
	{
		/// <summary>
		/// The timer is enabled here so that each test starts from a counting timer whatever the
		/// block's own default is.
		/// </summary>
		private static Timer NewTimer(GameϜlow gameFlow, float duration, bool autoRestart = false)
		{
			Timer timer = gameFlow.AddBlock<Timer>();
			timer.duration = duration;
			timer.autoRestart = autoRestart;
			timer.SetEnabled(true);
			return timer;
		}

		/// <summary>A plain Program, run on demand by Execute, with one action on the timer.</summary>
		private static Program OnDemand<T>(GameϜlow gameFlow, Timer timer) where T : Action
		{
			Program program = gameFlow.AddBlock<Program>();
			Set(program.AddAction<T>(), "_target", timer);
			return program;
		}

		/// <summary>
		/// With a 0.5 s duration, nothing has fired by 0.4 s and a countdown has fired once by 0.6
		/// s. An auto-restarting one fires again near 1.0 s, so it reaches 2 by 1.4 s. A stopwatch
		/// never expires.
		/// </summary>
		[Theory]
		[InlineData(TimerType.Countdown, false, 1, 1)]
		[InlineData(TimerType.Countdown, true, 1, 2)]
		[InlineData(TimerType.Stopwatch, false, 0, 0)]
		public void HalfSecondTimerFiresOnTimerExpireAfterHalfASecondAgainWhenAutoRestartingAndNeverAsAStopwatch(
			TimerType type, bool autoRestart, int firesBy600ms, int firesBy1400ms)
		{
			GameϜlow gameFlow = NewGameFlow();
			Timer timer = NewTimer(gameFlow, 0.5f, autoRestart);
			timer.type = type;
			OnTimerExpire onExpire = gameFlow.AddBlock<OnTimerExpire>();
			// The editor gives the program its "Source" parameter.
			Parameter source = BlockFactory.CreateBlock<Parameter>(gameFlow.gameObject);
			source.id = "Source";
			source.type = typeof(Timer);
			onExpire.AddParameter(source);
			onExpire.AddAction<HelloWorld>();

			Start(0);
			Engine.RunSeconds(0.4f);
			Assert.Equal(0, Count(console, "Hello, World!"));
			Engine.RunSeconds(0.2f);
			Assert.Equal(firesBy600ms, Count(console, "Hello, World!"));
			if (firesBy600ms > 0)
				Assert.Same(timer, source.objectValue);
			Assert.Equal(type == TimerType.Countdown && !autoRestart, timer.expired);  // an auto-restarting one counts again from the next frame
			Engine.RunSeconds(0.8f);
			Assert.Equal(firesBy1400ms, Count(console, "Hello, World!"));
			if (type == TimerType.Stopwatch)
				Assert.Equal(1.4f, timer.elapsedTime, 1);
		}

		/// <summary>
		/// The action after WaitForTimer must not run at 0.4 s and must have run by 0.6 s, on
		/// either side of the 0.5 s duration.
		/// </summary>
		[Fact]
		public void WaitForTimerHoldsTheProgramUntilTheTimerExpires()
		{
			GameϜlow gameFlow = NewGameFlow();
			Timer timer = NewTimer(gameFlow, 0.5f);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Set(program.AddAction<WaitForTimer>(), "_target", timer);
			program.AddAction<HelloWorld>();

			Start(0);
			Engine.RunSeconds(0.4f);
			Assert.Equal(0, Count(console, "Hello, World!"));
			Assert.False(program.finished);
			Engine.RunSeconds(0.2f);
			Assert.Equal(1, Count(console, "Hello, World!"));
			Assert.True(program.finished);
		}

		[Fact]
		public void StopResumeResetAndRestartChangeTheElapsedTimeAsNamedAndTimerConditionAnswers()
		{
			GameϜlow gameFlow = NewGameFlow();
			Timer timer = NewTimer(gameFlow, 10f);
			Program stop = OnDemand<StopTimer>(gameFlow, timer);
			Program resume = OnDemand<ResumeTimer>(gameFlow, timer);
			Program reset = OnDemand<ResetTimer>(gameFlow, timer);
			Program restart = OnDemand<RestartTimer>(gameFlow, timer);
			Program disable = OnDemand<DisableTimer>(gameFlow, timer);
			Program enable = OnDemand<EnableTimer>(gameFlow, timer);
			// Indexed by the enum's value, so Comparison must keep its four values 0 to 3 in the
			// order Answers reads them. A fifth value would run past the array.
			Variable[] answers = new Variable[4];
			OnUpdate ask = gameFlow.AddBlock<OnUpdate>();
			foreach (TimerCondition.Comparison comparison in System.Enum.GetValues(typeof(TimerCondition.Comparison)))
			{
				Variable answer = answers[(int)comparison] = gameFlow.AddBlock<Variable>();
				answer.type = typeof(bool);
				EvaluateConditions evaluate = Set(ask.AddAction<EvaluateConditions>(), "_output", answer);
				Set(Set(evaluate.AddCondition<TimerCondition>(), "_timer", timer), "_comparison", comparison);
			}
			string Answers()
			{
				// One frame lets the OnUpdate program re-evaluate every condition before the
				// answers are read.
				Engine.Frame();
				return (answers[0].boolValue ? "IsExpired " : "") + (answers[1].boolValue ? "IsNotExpired " : "")
					+ (answers[2].boolValue ? "IsStopped" : "") + (answers[3].boolValue ? "IsNotStopped" : "");
			}

			Start(0);
			Engine.RunSeconds(0.5f);
			Assert.Equal(0.5f, timer.elapsedTime, 2);
			Assert.Equal("IsNotExpired IsNotStopped", Answers());

			stop.Execute();
			float stoppedAt = timer.elapsedTime;
			Assert.Equal("IsNotExpired IsStopped", Answers());
			Engine.RunSeconds(0.5f);
			// Compared exactly, because a stopped timer must not gain even a frame's worth of
			// time.
			Assert.Equal(stoppedAt, timer.elapsedTime);

			resume.Execute();
			Engine.RunSeconds(0.5f);
			Assert.Equal(stoppedAt + 0.5f, timer.elapsedTime, 2);

			// Disabling holds the time like stopping does: 0.5 s later it is unchanged, and 0.5 s
			// after enabling it has moved by only 0.5 s.
			disable.Execute();
			Engine.RunSeconds(0.5f);
			Assert.Equal(stoppedAt + 0.5f, timer.elapsedTime, 2);
			enable.Execute();
			Engine.RunSeconds(0.5f);
			Assert.Equal(stoppedAt + 1f, timer.elapsedTime, 2);

			// Reset zeroes the time and leaves the timer stopped, so the frame run inside Answers
			// must not move it off zero.
			reset.Execute();
			Assert.Equal(0f, timer.elapsedTime);
			Assert.Equal("IsNotExpired IsStopped", Answers());
			Assert.Equal(0f, timer.elapsedTime);

			// Restart zeroes the time and lets it count, unlike Reset.
			restart.Execute();
			Engine.RunSeconds(0.5f);
			Assert.Equal(0.5f, timer.elapsedTime, 1);
			restart.Execute();
			Assert.Equal(0f, timer.elapsedTime);

			// Lowering the duration below the time still to run makes the timer expire at 0.6 s.
			// It keeps counting afterwards and is not stopped.
			timer.duration = 0.6f;
			Engine.RunSeconds(0.7f);
			Assert.Equal("IsExpired IsNotStopped", Answers());
		}

		[Fact]
		public void APausedGameHoldsTheTimerUnlessItIgnoresThePause()
		{
			GameϜlow gameFlow = NewGameFlow();
			Timer held = NewTimer(gameFlow, 10f);
			Timer free = NewTimer(gameFlow, 10f);
			free.ignorePause = true;
			gameFlow.AddBlock<OnStart>().AddAction<PauseGame>();

			// One frame lets the OnStart program pause the game before the starting times are
			// sampled.
			Start(1);
			float heldAt = held.elapsedTime, freeAt = free.elapsedTime;
			Engine.RunSeconds(0.5f);

			Assert.True(Game.paused);
			Assert.Equal(heldAt, held.elapsedTime);
			Assert.Equal(freeAt + 0.5f, free.elapsedTime, 2);
		}
	}
}
