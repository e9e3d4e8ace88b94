/*
 * Copies chosen components of an input vector into chosen components of the output Variable's
 * vector. The input comes from a Variable or from a serialized Vector2 or Vector3. The output's
 * current value is read first, only the components whose mapping isn't Ignore are overwritten, and
 * the result is written back. The input and output types decide which mapping fields apply: the V2
 * fields for a Vector2 input, the V3 fields for a Vector3 input, and the Z mappings only for a
 * Vector3 output.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Maps the components of the vector stored in the specified Variable.")]
    [Help("es", "Modifica una de las componentes del vector guardado en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class MapVector : Function
    {
        public enum InputType
        {
            Vector2,
            Vector3
        }

        public enum OutputType
        {
            Vector2,
            Vector3
        }

        /// <summary>
        /// X and Y are 0 and 1 and double as Vector2 indices, so they must stay first; Ignore is
        /// never used as an index.
        /// </summary>
        public enum Vector2Mapping
        {
            X,
            Y,
            Ignore
        }

        /// <summary>
        /// X, Y and Z are 0, 1 and 2 and index a Vector3 directly.
        /// </summary>
        public enum Vector3Mapping
        {
            X,
            Y,
            Z,
            Ignore
        }

        [SerializeField]
        private Vector2 _vector2Value;
        [SerializeField]
        private Vector3 _vector3Value;
        [SerializeField]
        private Variable _valueVar;

        [SerializeField]
        private InputType _inputType = InputType.Vector2;
        [SerializeField]
        private OutputType _outputType = OutputType.Vector3;

        /// <summary>
        /// With the defaults, a Vector2 input (a, b) puts a in output x and b in output z and keeps
        /// the old output y, mapping the XY plane onto XZ.
        /// </summary>
        [SerializeField]
        private Vector2Mapping _mapXToV2 = Vector2Mapping.X;
        [SerializeField]
        private Vector2Mapping _mapYToV2 = Vector2Mapping.Ignore;
        [SerializeField]
        private Vector2Mapping _mapZToV2 = Vector2Mapping.Y;
        [SerializeField]
        private Vector3Mapping _mapXToV3 = Vector3Mapping.X;
        [SerializeField]
        private Vector3Mapping _mapYToV3 = Vector3Mapping.Ignore;
        [SerializeField]
        private Vector3Mapping _mapZToV3 = Vector3Mapping.Z;

        protected override void OnExecute()
        {
            // With no output Variable there is nothing to write, so the action does nothing.
            if (_output == null)
            {
                return;
            }

            switch (_outputType)
            {
                case OutputType.Vector2:

                    // Starts from the current output value so that ignored components keep what
                    // they held.
                    var value2 = _output.vector2Value;

                    switch (_inputType)
                    {
                        case InputType.Vector2:
                            {
                                // The X mapping picks which input component feeds output x, and
                                // the Y mapping picks the one that feeds output y.
                                var v = VariableExt.GetValue(_valueVar, _vector2Value);

                                if (_mapXToV2 != Vector2Mapping.Ignore)
                                {
                                    value2.x = v[(int)_mapXToV2];
                                }
                                if (_mapYToV2 != Vector2Mapping.Ignore)
                                {
                                    value2.y = v[(int)_mapYToV2];
                                }
                                break;
                            }

                        case InputType.Vector3:
                            {
                                // Example: input (1, 2, 3) with _mapXToV3 = Z and _mapYToV3 = X
                                // gives output (3, 1).
                                var v = VariableExt.GetValue(_valueVar, _vector3Value);

                                if (_mapXToV3 != Vector3Mapping.Ignore)
                                {
                                    value2.x = v[(int)_mapXToV3];
                                }
                                if (_mapYToV3 != Vector3Mapping.Ignore)
                                {
                                    value2.y = v[(int)_mapYToV3];
                                }
                                break;
                            }
                    }

                    VariableExt.SetValue(_output, value2);
                    break;

                case OutputType.Vector3:

                    // For a Vector3 output, the X, Y and Z mappings of the matching input type all
                    // apply.
                    var value3 = _output.vector3Value;

                    switch (_inputType)
                    {
                        case InputType.Vector2:
                            {
                                var v = VariableExt.GetValue(_valueVar, _vector2Value);

                                if (_mapXToV2 != Vector2Mapping.Ignore)
                                {
                                    value3.x = v[(int)_mapXToV2];
                                }
                                if (_mapYToV2 != Vector2Mapping.Ignore)
                                {
                                    value3.y = v[(int)_mapYToV2];
                                }
                                // Example: a Vector2 input (4, 7) with the Z mapping set to X
                                // writes 4 into output z.
                                if (_mapZToV2 != Vector2Mapping.Ignore)
                                {
                                    value3.z = v[(int)_mapZToV2];
                                }
                                break;
                            }

                        case InputType.Vector3:
                            {
                                var v = VariableExt.GetValue(_valueVar, _vector3Value);

                                if (_mapXToV3 != Vector3Mapping.Ignore)
                                {
                                    value3.x = v[(int)_mapXToV3];
                                }
                                if (_mapYToV3 != Vector3Mapping.Ignore)
                                {
                                    value3.y = v[(int)_mapYToV3];
                                }
                                if (_mapZToV3 != Vector3Mapping.Ignore)
                                {
                                    value3.z = v[(int)_mapZToV3];
                                }
                                break;
                            }
                    }

                    // Written back even when every mapping is Ignore, in which case the output
                    // keeps its old value.
                    VariableExt.SetValue(_output, value3);
                    break;
            }

        }
    }
}
