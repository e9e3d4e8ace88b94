/*
 * Reports whether a legacy Input manager button is currently held and writes the result to the
 * output as a bool. The button name comes from one of four presets or, for Custom, from a name
 * resolved through _customVar. The static Execute performs the query itself. A name unknown to the
 * Input settings makes Unity throw; the exception is caught and logged with a localized message,
 * and nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets a boolean value indicating whether the specified input button is held down.")]
    [Help("es","Obtiene un valor booleano que indica si el botón de entrada especificado está siendo pulsado.")]
    [AddComponentMenu("")]
    public sealed class GetInputButtonState : Function
    {
        #region STATIC

        /// <summary>
        /// Each preset member maps to the button of the same name in Unity's default Input
        /// settings. Custom switches to the free-text name.
        /// </summary>
        public enum Button
        {
            Fire1,
            Fire2,
            Fire3,
            Jump,
            Custom
        }

        private static LocalizedString _invalidButton =
            LocalizedString.Create()
            .Add("en", "The specified Button is not defined in Input settings.")
            .Add("es", "El botón especificado no aparece definido en los ajustes de entrada.");

        #endregion

        [SerializeField] private Button _button = Button.Fire1;
        /// <summary>
        /// Only read when _button is Custom.
        /// </summary>
        [SerializeField] private string _custom = "";
        [SerializeField] private Variable _customVar = null;

        #region EVENT HANDLERS

        protected override void OnExecute()
        {
            if (_output == null)
                return;

            try
            {
                string buttonName = "";

                switch (_button)
                {
                    case Button.Fire1: buttonName = "Fire1"; break;
                    case Button.Fire2: buttonName = "Fire2"; break;
                    case Button.Fire3: buttonName = "Fire3"; break;
                    case Button.Jump: buttonName = "Jump"; break;
                    case Button.Custom: buttonName = _customVar.GetValue(_custom); break;
                }
                
                // GetButton is true on every frame the button is held, not only on the frame it
                // goes down.
                _output.SetValue(Execute(buttonName));
            }
            catch
            {
                Log.Error(_invalidButton, this);
            }
        }

        #endregion

        #region PUBLIC API

        public static bool Execute(string buttonName)
        {
            return UnityEngine.Input.GetButton(buttonName);
        }

        #endregion
    }
}
