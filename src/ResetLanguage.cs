/*
 * Sets the current game language to the default language from LocalizationSettings.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the default language as the current for localization purposes.")]
    [Help("es", "Establece el idioma por defecto como el idioma a usar para localización.")]
    [AddComponentMenu("")]
    public sealed class ResetLanguage : Action
    {
        protected override void OnExecute()
        {
            GameSettings.language = LocalizationSettings.GetDefaultLanguage();
        }
    }
}
