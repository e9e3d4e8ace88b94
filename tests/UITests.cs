using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace GameFlow.Tests
{
	public class UITests : EventTestHost
	{
		[Fact]
		public void AClickOnAButtonRunsOnClickAndASecondQuickClickAlsoOnDoubleClick()
		{
			var button = new GameObject("Button");
			button.AddComponent<Button>();
			OnClick click = NewEventProgram<OnClick>(button, "Source", "Position");
			OnDoubleClick doubleClick = NewEventProgram<OnDoubleClick>(button, "Source", "Position");
			Start(1);
			// Set before the click so that the Position parameter receives this point.
			Input.SetMousePosition(new Vector3(100f, 50f, 0f));

			EventSystem.Click(button);
			Assert.Equal(1, click.executionCount);
			Assert.Equal(0, doubleClick.executionCount);
			Assert.Same(button, click.GetParameter("Source").objectValue);
			Assert.Equal(new Vector3(100f, 50f, 0f), click.GetParameter("Position").vector3Value);

			// No time passes between the two clicks, so the second counts as quick. It runs
			// OnClick again as well as OnDoubleClick.
			EventSystem.Click(button);
			Assert.Equal(2, click.executionCount);
			Assert.Equal(1, doubleClick.executionCount);
		}

		/// <summary>
		/// The Value parameter takes the type of the control's value: bool for a toggle, float for
		/// a slider, string for an input field.
		/// </summary>
		static Parameter ValueOf(OnValueChange program, System.Type type)
		{
			Parameter value = program.GetParameter("Value");
			value.type = type;
			return value;
		}

		[Fact]
		public void ToggleSliderAndInputFieldChangesRunOnValueChangeWithTheNewValue()
		{
			var toggle = new GameObject("Toggle").AddComponent<Toggle>();
			var slider = new GameObject("Slider").AddComponent<Slider>();
			var inputField = new GameObject("InputField").AddComponent<InputField>();
			Parameter toggled = ValueOf(NewEventProgram<OnValueChange>(toggle.gameObject, "Source", "Value"), typeof(bool));
			Parameter slid = ValueOf(NewEventProgram<OnValueChange>(slider.gameObject, "Source", "Value"), typeof(float));
			Parameter typed = ValueOf(NewEventProgram<OnValueChange>(inputField.gameObject, "Source", "Value"), typeof(string));
			Start(1);

			EventSystem.Click(toggle.gameObject);
			slider.value = 0.25f;
			inputField.text = "abc";

			// Three greetings, one from each control's OnValueChange program.
			Assert.Equal(3, Count(console, "Hello, World!"));
			Assert.True(toggled.boolValue);
			Assert.Equal(0.25f, slid.floatValue);
			Assert.Equal("abc", typed.stringValue);
		}

		[Fact]
		public void LeavingOrSubmittingAnInputFieldRunsOnEndEditWithTheText()
		{
			var inputField = new GameObject("InputField").AddComponent<InputField>();
			OnEndEdit program = NewEventProgram<OnEndEdit>(inputField.gameObject, "Source", "Value");
			Start(1);

			EventSystem.Select(inputField.gameObject);
			inputField.text = "Player 1";
			// Typing alone does not end the edit. Only leaving the field or submitting it does.
			Assert.Equal(0, program.executionCount);
			EventSystem.Select(new GameObject("Other"));
			Assert.Equal(1, program.executionCount);
			Assert.Equal("Player 1", program.GetParameter("Value").stringValue);

			EventSystem.Select(inputField.gameObject);
			inputField.text = "Player 2";
			EventSystem.Submit(inputField.gameObject);
			Assert.Equal(2, program.executionCount);
			Assert.Equal("Player 2", program.GetParameter("Value").stringValue);
		}
	}
}
