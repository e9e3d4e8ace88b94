/*
 * Tests of the control blocks build GameFlow objects whose programs are assembled from actions and
 * conditions, run the engine for a set number of frames, and compare the console and block
 * counters with the expected path. The helpers below add actions or conditions and fill their
 * underscore-named fields through Set. Set returns the object it was given, so calls can nest and
 * a chain can be assigned in its own type. SetupCounter and Receiver are components the tests
 * watch: the first counts setups, the second prints "else" when InvokeMethod calls it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>A program kind of the user's own that counts its setups.</summary>
	[AddComponentMenu("")]
	public sealed class SetupCounter : Program
	{
		/// <summary>
		/// Not serialized, so it lives only in memory; the ExecuteProgram and SendCommand tests
		/// expect it to reach exactly 1.
		/// </summary>
		[System.NonSerialized] public int setups;

		/// <summary>
		/// Each call adds one, so a test can tell whether a run set the program up a second time.
		/// </summary>
		protected override void OnSetup()
		{
			setups++;
		}
	}

	/// <summary>The control blocks: state machines, If, loops, Group, ExecuteProgram, Break.</summary>
	public class ControlTests : TestHost
	{
		/// <summary>Answers InvokeMethod's "Else" by printing.</summary>
		public class Receiver : MonoBehaviour
		{
			/// <summary>
			/// The else branch's InvokeMethod calls this by name, so printing "else" shows that
			/// branch ran.
			/// </summary>
			public void Else() { Debug.Log("else"); }
		}

		/// <summary>
		/// Splits at '\n', trims each line, which also removes a trailing '\r' or spaces, and joins
		/// the non-blank lines with single spaces. For example, "first\r\n second \n\n" becomes
		/// "first second".
		/// </summary>
		private static string Lines(string text)
		{
			return string.Join(" ", text.Split('\n').Select(line => line.Trim()).Where(line => line != ""));
		}

		/// <summary>
		/// Adds a Variable block holding an int; the bool overload below does the same for a flag.
		/// </summary>
		private static Variable NewVariable(GameϜlow gameFlow, int value)
		{
			Variable variable = gameFlow.AddBlock<Variable>();
			variable.SetValue(value);
			return variable;
		}

		private static Variable NewVariable(GameϜlow gameFlow, bool value)
		{
			Variable variable = gameFlow.AddBlock<Variable>();
			variable.SetValue(value);
			return variable;
		}

		/// <summary>
		/// Adds a LogMessage action with this text, so the console shows which steps ran and in
		/// what order.
		/// </summary>
		private static void Log(IActionContainer container, string message)
		{
			Set(container.AddAction<LogMessage>(), "_message", message);
		}

		/// <summary>Adds one to the variable, or the value of another variable.</summary>
		private static void Increment(IActionContainer container, Variable variable, Variable by = null)
		{
			// When by is null, _valueVar stays empty and the action adds its typed 1. The For test
			// passes the index as by, so the index's value is added instead.
			Set(Set(Set(container.AddAction<IncrementVariableValue>(), "_variable", variable), "_intValue", 1), "_valueVar", by);
		}

		/// <summary>
		/// Adds a VariableValueCondition that compares the variable's int value with value; If and
		/// While decide on it.
		/// </summary>
		private static void Compare(IConditionContainer container, Variable variable, ValueCondition.Comparison comparison, int value)
		{
			Set(Set(Set(container.AddCondition<VariableValueCondition>(), "_variable", variable), "_comparison", comparison), "_intValue", value);
		}

		[Fact]
		public void StateMachineRunsEachStateOnceGoesToTheNextStateSetAndThenIdles()
		{
			GameϜlow gameFlow = NewGameFlow();
			StateMachine machine = gameFlow.AddBlock<StateMachine>();
			State first = machine.AddState("First"), second = machine.AddState("Second");
			Log(first, "first");
			Set(first.AddAction<SetNextState>(), "_state", second);
			Log(second, "second");
			Variable idle = NewVariable(gameFlow, false);
			// Each frame OnUpdate checks whether the machine is idle and writes the answer into
			// idle, so after 10 frames the flag shows where the machine ended.
			EvaluateConditions evaluate = Set(gameFlow.AddBlock<OnUpdate>().AddAction<EvaluateConditions>(), "_output", idle);
			Set(Set(evaluate.AddCondition<StateMachineCondition>(), "_stateMachine", machine), "_comparison", StateMachineCondition.Comparison.IsIdle);

			Start(10);

			Assert.Equal("first second", Lines(console));
			Assert.True(idle.boolValue);
			// Second ran only once, so an idle machine does not repeat its last state.
			Assert.Equal(1, second.executionCount);
		}

		[Theory]
		[InlineData(true, "then end")]
		[InlineData(false, "else end")]
		public void IfRunsItsThenOrItsElseBranchAndCountsBoth(bool condition, string expected)
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable flag = NewVariable(gameFlow, condition);
			Receiver receiver = gameFlow.gameObject.AddComponent<Receiver>();
			OnStart program = gameFlow.AddBlock<OnStart>();
			If branch = program.AddAction<If>();
			branch.GetConditions().Add(null);  // a missing condition, skipped as when loading
			Set(Set(branch.AddCondition<VariableValueCondition>(), "_variable", flag), "_boolValue", true);
			// Actions added without an index go to the then branch; the index 1 below puts
			// InvokeMethod in the else branch.
			Log(branch, "then");
			// InvokeMethod finds its method when prepared, so the else branch must be prepared too.
			Set(Set(branch.AddAction<InvokeMethod>(1), "_target", receiver), "_methodName", "Else");
			Log(program, "end");

			Start();

			Assert.Equal(expected, Lines(console));
			// The If, the then log, the else InvokeMethod and the closing log make four, so the
			// actions inside both branches are counted along with the program's own.
			Assert.Equal(4, program.GetActionCount());
		}

		[Fact]
		public void LoopsRepeatTheirActionsUntilTheirEndOrABreak()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable looped = NewVariable(gameFlow, 0), whiled = NewVariable(gameFlow, 0), index = NewVariable(gameFlow, 0);
			Variable sum = NewVariable(gameFlow, 0), repeated = NewVariable(gameFlow, 0);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Loop loop = program.AddAction<Loop>();
			Increment(loop, looped);
			If stop = loop.AddAction<If>();
			// At the checks looped is 1, 2 and then 3; on the third pass the condition holds and
			// Break ends the Loop, leaving 3.
			Compare(stop, looped, ValueCondition.Comparison.IsGreaterThanOrEqualTo, 3);
			stop.AddAction<Break>();    // breaks the If and, through it, the Loop
			While whileLoop = program.AddAction<While>();
			// While checks before each pass: the values 0 to 4 pass, and at 5 it stops, leaving 5.
			Compare(whileLoop, whiled, ValueCondition.Comparison.IsLessThan, 5);
			Increment(whileLoop, whiled);
			// For runs index from 1 to 4 inclusive, so sum becomes 1+2+3+4 = 10.
			For forLoop = Set(Set(Set(program.AddAction<For>(), "_variable", index), "_startValueInt", 1), "_endValueInt", 4);
			Increment(forLoop, sum, index);
			Increment(Set(program.AddAction<Repeat>(), "_times", 3), repeated);
			Log(program, "done");

			Start(40);

			Assert.Equal(new[] { 3, 5, 10, 3 }, new[] { looped.intValue, whiled.intValue, sum.intValue, repeated.intValue });
			// Only "done" prints, because the loops log nothing; reaching it shows that none of
			// them ran on without end.
			Assert.Equal("done", Lines(console));
		}

		[Fact]
		public void GroupRunsItsActionsSideBySideAndIsTheCurrentActionMeanwhile()
		{
			OnStart program = NewOnStart();
			Group group = program.AddAction<Group>();
			// These are two half-second waits. Run side by side they take about 0.5 s; one after
			// the other they would need 1 s.
			Set(group.AddAction<Wait>(), "_duration", 0.5f);
			Set(group.AddAction<Wait>(), "_duration", 0.5f);
			Log(program, "done");

			// 20 frames of 1/60 s are about 0.33 s, so both waits are still running when the
			// current action is asked for.
			Start(20);
			// Bounded: a Group reports itself as its current action, which must end the descent.
			var current = System.Threading.Tasks.Task.Run(() => program.GetCurrentAction(true));
			// The wait gives up after 5000 ms and returns false, so an endless descent fails the
			// assertion instead of hanging the run.
			Assert.True(current.Wait(5000), "GetCurrentAction does not return");
			Assert.Same(group, current.Result);
			Engine.RunFrames(20);   // 40 frames: both waits, not one after the other

			Assert.Equal("done", Lines(console));
		}

		[Fact]
		public void ExecuteProgramWaitsForTheProgramItStartsWhichSetsUpOnce()
		{
			SetupCounter target = NewGameFlow("Target").AddBlock<SetupCounter>();
			target.SetEnabled(false);   // runs only when executed
			Set(target.AddAction<Wait>(), "_duration", 0.2f);
			Log(target, "target");
			OnStart runner = NewOnStart("Runner");
			Set(runner.AddAction<ExecuteProgram>(), "_program", target);
			Log(runner, "runner");

			// 30 frames give 0.5 s, which is past the target's 0.2 s wait. "runner" printing after
			// "target" shows that ExecuteProgram waited for it.
			Start(30);

			Assert.Equal("target runner", Lines(console));
			// There is one setup and one execution, so executing a disabled program sets it up
			// only once.
			Assert.Equal(1, target.setups);
			Assert.Equal(1, target.executionCount);
		}

		[Fact]
		public void SendCommandStartsTheCommandsProgramOnceAndWaitsForIt()
		{
			GameϜlow door = NewGameFlow("Door");
			SetupCounter opening = door.AddBlock<SetupCounter>();
			opening.SetEnabled(false);   // runs only when the command is sent
			Log(opening, "door opens");
			Set(opening.AddAction<Wait>(), "_duration", 0.2f);
			// The Command block names opening as the program to run; SendCommand below reaches it
			// by the id "Command" on the door.
			Set(door.AddBlock<Command>(), "_program", opening);
			OnStart runner = NewOnStart("Runner");
			Set(Set(runner.AddAction<SendCommand>(), "_target", door.gameObject), "_commandId", "Command");
			Log(runner, "after door");
			OnStart second = NewOnStart("Second");   // the door is opening by now: waits for it, no restart
			Act<SendCommand>(second, ("_target", door.gameObject), ("_commandId", "Command"), ("_restart", false));
			Log(second, "second after door");

			Start(60);

			// "door opens" prints first, and both senders go on only after its 0.2 s wait. The
			// single execution shows that the second send joined the running program.
			Assert.Equal("door opens after door second after door", Lines(console));
			Assert.Equal(1, opening.executionCount);
		}

		[Fact]
		public void AProgramBrokenMidwayFinishesOnce()
		{
			GameϜlow gameFlow = NewGameFlow();
			OnStart program = gameFlow.AddBlock<OnStart>();
			Log(program, "before");
			// Break stops the program here, so "after" never prints.
			program.AddAction<Break>();
			Log(program, "after");
			OnProgramFinish onFinish = gameFlow.AddBlock<OnProgramFinish>();
			// The parameter with id "Program" receives the program that finished, and the test
			// reads it back as objectValue.
			Parameter finished = BlockFactory.CreateBlock<Parameter>(gameFlow.gameObject);
			finished.id = "Program";
			onFinish.AddParameter(finished);
			Log(onFinish, "finished");

			Start(5);

			Assert.Equal("before finished", Lines(console));
			Assert.Same(program, finished.objectValue);
			// "finished" printed once and the program ran once, so a program stopped by Break
			// still finishes, and only once.
			Assert.Equal(1, program.executionCount);
		}
	}
}
