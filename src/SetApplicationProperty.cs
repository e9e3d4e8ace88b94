/*
 * Sets either Application.runInBackground or Application.targetFrameRate, reading the new value
 * through _valueVar with the matching serialized field passed in.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets a general property of the application.")]
    [Help("es", "Modifica una propiedad general de la aplicación.")]
    public sealed class SetApplicationProperty : Action
    {
        public enum Property
        {
            RunInBackground,
            TargetFrameRate
        }

        [SerializeField]
        private Property _property = Property.TargetFrameRate;
        [SerializeField]
        private int _intValue = 60;
        [SerializeField]
        private bool _boolValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.RunInBackground:
                    Application.runInBackground = _valueVar.GetValue(_boolValue);
                    break;
                case Property.TargetFrameRate:
                    Application.targetFrameRate = _valueVar.GetValue(_intValue);
                    // vSync is turned off because on many platforms Unity ignores targetFrameRate
                    // while vSyncCount is nonzero, which would tie the rate to the display refresh
                    // instead.
                    QualitySettings.vSyncCount = 0;
                    break;
            }
        }
    }
}
