/*
 * Tests of Variable blocks and the actions that read and write them: arithmetic, rounding, limits,
 * swaps, substrings, change events, linked values, indirection, text expansion of ${...}
 * references and built-in variables. Each test puts variables with ids on a GameFlow object and
 * adds actions through Act to an OnStart or OnUpdate program. It then runs the engine and checks
 * the stored values, the console or the engine's records. The ids matter because expanded text
 * finds variables by them.
 */
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	public class VariableTests : TestHost
	{
		/// <summary>A variable block with the id, on the GameFlow object, as the editor saves it.</summary>
		private static Variable NewVariable(GameϜlow gameFlow, string id)
		{
			Variable variable = gameFlow.AddBlock<Variable>();
			// The id is what a reference such as ${Name} or ${Board<Score>} looks up.
			variable.id = id;
			return variable;
		}

		/// <summary>An action of the program working on the variable, with its typed value.</summary>
		private static T Act<T>(Program program, Variable variable, string valueField = null, object value = null) where T : Action
		{
			T action = program.AddAction<T>();
			Set(action, "_variable", variable);
			// With no valueField only the variable is set, which suits Round, Toggle and Reset, as
			// they take no value.
			if (valueField != null)
				Set(action, valueField, value);
			return action;
		}

		[Fact]
		public void ProgramSetsAndComputesVariables()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable count = NewVariable(gameFlow, "Count");
			count.SetValue(0);
			Variable ratio = NewVariable(gameFlow, "Ratio");
			ratio.SetValue(0f);
			Variable flag = NewVariable(gameFlow, "Flag");
			flag.SetValue(false);
			Variable limited = NewVariable(gameFlow, "Limited");
			limited.SetValue(12);
			Variable left = NewVariable(gameFlow, "Left");
			left.SetValue("left");
			Variable right = NewVariable(gameFlow, "Right");
			right.SetValue("right");
			Variable score = NewVariable(gameFlow, "Score");
			score.SetValue(100);
			Variable part = NewVariable(gameFlow, "Part");

			OnStart program = gameFlow.AddBlock<OnStart>();
			// "left" has only two characters from index 2 onward, so the requested length of 5 is
			// cut to 2.
			Set(Set(Act<GetSubstring>(program, left, "_start", 2), "_length", 5), "_output", part);  // clipped to "ft"
			Act<SetVariableValue>(program, count, "_intValue", 7);
			Act<IncrementVariableValue>(program, count, "_intValue", 5);     // 12
			Act<DecrementVariableValue>(program, count, "_intValue", 2);     // 10
			Act<MultiplyVariableValue>(program, count, "_intValue", 3);      // 30
			Act<DivideVariableValue>(program, count, "_intValue", 4);        // 7, truncated
			Act<SetVariableValue>(program, ratio, "_floatValue", 1.23456f);
			Act<RoundVariableValue>(program, ratio);                         // 2 decimals
			Act<ToggleVariableValue>(program, flag);
			// LimitVariableValue clamps 12 into the range 0 to 5, giving 5.
			Set(Act<LimitVariableValue>(program, limited, "_intValue", 0), "_maxIntValue", 5);
			Act<SetVariableValue>(program, score, "_intValue", 3);
			// Reset returns score to 100, its value before the program ran, which undoes the 3.
			Act<ResetVariableValue>(program, score);
			SwapValues swap = program.AddAction<SwapValues>();
			Set(swap, "_variable1", left);
			Set(swap, "_variable2", right);

			Start();

			Assert.Equal(7, count.intValue);
			// 1.23f is compared exactly, so the rounding must yield the very float the literal
			// gives.
			Assert.Equal(1.23f, ratio.floatValue);
			Assert.True(flag.boolValue);
			Assert.Equal(5, limited.intValue);
			Assert.Equal(100, score.intValue);
			Assert.Equal("right", left.stringValue);
			Assert.Equal("left", right.stringValue);
			Assert.Equal("ft", part.stringValue);
		}

		[Fact]
		public void OnVariableChangeRunsWhenTheValueChanges()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable lives = NewVariable(gameFlow, "Lives");
			lives.SetValue(3);
			OnVariableChange onChange = gameFlow.AddBlock<OnVariableChange>();
			Set(onChange, "_variable", lives);
			onChange.AddAction<HelloWorld>();
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<SetVariableValue>(program, lives, "_intValue", 3);         // same value: no change
			Act<DecrementVariableValue>(program, lives, "_intValue", 1);

			Start();

			Assert.Equal(2, lives.intValue);
			// One hello: setting 3 over 3 fires nothing, and the decrement to 2 fires once.
			Assert.Equal(1, Count(console, "Hello, World!"));
		}

		[Fact]
		public void ValueComesFromTheLinkedVariableOrElseFromTheTypedValue()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable step = NewVariable(gameFlow, "Step");
			step.SetValue("10");     // a string's number
			Variable total = NewVariable(gameFlow, "Total");
			total.SetValue(1);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Set(Act<IncrementVariableValue>(program, total, "_intValue", 100), "_valueVar", step);  // linked: +10
			Act<IncrementVariableValue>(program, total, "_intValue", 2);                           // typed: +2
			GameObject other = new GameObject("Other");
			other.transform.position = new Vector3(1, 2, 3);
			Variable target = NewVariable(gameFlow, "Target");
			target.SetValue(other);
			Variable position = NewVariable(gameFlow, "Position");
			// _target names the GameFlow's own transform, but _targetVar holds Other, which is
			// used instead.
			Set(Set(Set(program.AddAction<GetPosition>(), "_target", gameFlow.transform), "_targetVar", target), "_output", position);
			Variable transform = NewVariable(gameFlow, "Transform");
			Set(Set(Set(program.AddAction<GetTransform>(), "_target", gameFlow.gameObject), "_targetVar", target), "_output", transform);

			Start();

			// 1 + 10 + 2 = 13: the linked string "10" is read as a number and the typed 100 is
			// ignored.
			Assert.Equal(13, total.intValue);
			Assert.Equal(new Vector3(1, 2, 3), position.vector3Value);  // the linked variable's object, not the field's
			Assert.Same(other.transform, transform.objectValue);
		}

		[Fact]
		public void IndirectVariableWritesThroughToItsTarget()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable target = NewVariable(gameFlow, "Target");
			target.SetValue(1);
			Variable pointer = NewVariable(gameFlow, "Pointer");
			OnStart program = gameFlow.AddBlock<OnStart>();
			SetVariableIndirection indirection = program.AddAction<SetVariableIndirection>();
			Set(indirection, "_variable", pointer);
			Set(indirection, "_valueVar", target);
			// Once pointer refers to target, setting it to 40 and adding 2 both land on target, so
			// both read 42.
			Act<SetVariableValue>(program, pointer, "_intValue", 40);
			Act<IncrementVariableValue>(program, pointer, "_intValue", 2);

			Start();

			Assert.Equal(42, target.intValue);
			Assert.Equal(42, pointer.intValue);
			Assert.Same(target, pointer.indirection);
		}

		[Fact]
		public void StringValueExpandsVariablesAndFormatsNumbers()
		{
			GameϜlow gameFlow = NewGameFlow("Player");
			NewVariable(gameFlow, "Name").SetValue("Ann");
			GameϜlow other = NewGameFlow("Board");
			NewVariable(other, "Score").SetValue(42);
			Variable pi = NewVariable(gameFlow, "Pi");
			pi.SetValue(3.14159f);
			Variable text = NewVariable(gameFlow, "Text");
			text.SetValue("");
			Variable formatted = NewVariable(gameFlow, "Formatted");
			formatted.SetValue("");
			OnStart program = gameFlow.AddBlock<OnStart>();
			// ${Name} reads this object's variable, ${Board<Score>} reads Score on the object
			// named Board, and the unknown ${Missing} stays as written.
			Act<SetVariableValue>(program, text, "_stringValue", "${Name} has ${Board<Score>} (${Missing})");
			// The format "0.00" keeps two decimals, so 3.14159 becomes "3.14".
			Set(Act<SetVariableValue>(program, formatted, "_valueVar", pi), "_format", "0.00");
			// OpenURL expands its text the same way, and the engine keeps the resulting URL in
			// openedURL for the check.
			Set(program.AddAction<OpenURL>(), "_url", "https://example.com/?user=${Name}");

			Start();

			Assert.Equal("Ann has 42 (${Missing})", text.stringValue);
			Assert.Equal("3.14", formatted.stringValue);
			Assert.Equal("https://example.com/?user=Ann", Engine.openedURL);
		}

		[Fact]
		public void BuiltInVariablesAnswer()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable text = NewVariable(gameFlow, "Text");
			text.SetValue("");
			OnUpdate program = gameFlow.AddBlock<OnUpdate>();
			Act<SetVariableValue>(program, text, "_stringValue", "frame ${Built-in<Frame>}");
			// The screen size is set before starting, so the center is half of 800 by 600,
			// (400,300).
			Engine.SetScreenSize(800, 600);

			Start(5);

			// Frames 0 to 4 ran; the last Update wrote 4 into the text, and the counter then moved
			// on to 5.
			Assert.Equal(5, Builtin.frame);
			Assert.Equal("frame 4", text.stringValue);   // the frame is counted after the Update
			// deltaTime is 1/60 s per frame, compared to five decimal places.
			Assert.Equal(1f / 60f, Builtin.deltaTime, 5);
			Assert.Equal(new Vector2(400, 300), Builtin.screenCenter);
		}
	}
}
