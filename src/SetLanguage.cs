/*
 * This action switches the game's active localization language to a SystemLanguage chosen in the
 * inspector or read from _languageVar. It converts that language with Language.GetInstance and
 * stores the result in GameSettings.language.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    // Language_________________________________________________________________________
    [Help("en", "Sets the current language for localization purposes.")]
    [Help("es", "Establece el idioma a utilizar para propósitos de localización.")]
    [AddComponentMenu("")]
    public sealed class SetLanguage : Action
    {
        [SerializeField]
        private SystemLanguage _language;
        [SerializeField]
        private Variable _languageVar;

        public SystemLanguage language
        {
            get { return (SystemLanguage)_languageVar.GetValue(_language); }
        }

        protected override void OnReset()
        {
            // A reset restores the language that LocalizationSettings reports as its default.
            _language = LocalizationSettings.GetDefaultLanguage().systemLanguage;
        }

        protected override void OnExecute()
        {
            GameSettings.language = Language.GetInstance(language);
        }
    }
}
