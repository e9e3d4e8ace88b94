/*
 * Two actions change what a Renderer draws with. SetMaterial resolves a Renderer and a Material,
 * each through its Variable with the serialized field supplied, and hands both to the static
 * Execute, which other code can also call directly. SetMaterialProperty resolves a Material the
 * same way and then writes one member chosen by _property. It reads the new value through
 * _valueVar from the serialized field whose type matches that member. Neither action keeps any
 * state between runs beyond its serialized fields.
 */
using UnityEngine;

namespace GameFlow
{
    // SetMaterial ___________________________________________________________________
    [Help("en", "Sets the material of the specified object.")]
    [Help("es", "Cambia el material del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetMaterial : Action
    {
        /// <summary>
        /// The fixed Renderer to change. OnReset fills it with the Renderer on this GameObject, and
        /// it is handed to _targetVar whenever target is resolved.
        /// </summary>
        [SerializeField]
        private Renderer _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Material _material;
        [SerializeField]
        private Variable _materialVar;
        
        /// <summary>
        /// This is resolved on every read, so a change to the Variable between runs is picked up
        /// with nothing cached.
        /// </summary>
        public Renderer target
        {
            get { return _targetVar.GetComponent(_target); }
        }

        /// <summary>
        /// The value from _materialVar is cast with as, so a value that is not a Material yields
        /// null, and Execute then assigns that null.
        /// </summary>
        public Material material
        {
            get { return _materialVar.GetValue(_material) as Material; }
        }

        /// <summary>
        /// This picks the Renderer on the same GameObject as the default target. The field stays
        /// null when that GameObject has none.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Renderer>();
        }
        
        protected override void OnExecute()
        {
            Execute(target, material);
        }

        /// <summary>
        /// This works without an action instance. A null renderer makes the call do nothing, but a
        /// null material is still assigned, which clears the renderer's shared material.
        /// </summary>
        public static void Execute(Renderer renderer, Material material)
        {
            if (renderer == null)
            {
                return;
            }

            // The material is assigned through sharedMaterial, so the renderer references the
            // given Material asset directly.
            renderer.sharedMaterial = material;
        }
    }

    // Properties ____________________________________________________________________
    [Help("en", "Sets a property of the specified Material.")]
    [Help("es", "Modifica una propiedad del Material especificado.")]
    [AddComponentMenu("")]
    public sealed class SetMaterialProperty : Action
    {
        /// <summary>
        /// This selects which Material member OnExecute writes. Each member is paired with the
        /// serialized field of matching type that is read through _valueVar.
        /// </summary>
        public enum Property
        {
            Color,
            GlobalIlluminationFlags,
            MainTexture,
            MainTextureOffset,
            MainTextureScale,
            ShaderColor,
            ShaderFloat,
            ShaderInteger,
            ShaderTag,
            ShaderTexture,
            ShaderTextureOffset,
            ShaderTextureScale,
            ShaderVector,
            RenderQueue,
            Shader
        }
        [SerializeField]
        private Material _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        /// <summary>
        /// This names the shader property for the ShaderColor, ShaderFloat, ShaderInteger,
        /// ShaderTag and ShaderVector cases. The texture cases use _textureName instead.
        /// </summary>
        [SerializeField]
        private string _propertyName;
        [SerializeField]
        private Variable _propertyNameVar;
        [SerializeField]
        private int _intValue;
        [SerializeField]       
        private float _floatValue;
        [SerializeField]       
        private Color _colorValue;
        [SerializeField]       
        private Vector2 _vector2Value;
        [SerializeField]
        private Vector4 _vector4Value;
        [SerializeField]       
        private string _stringValue;
        [SerializeField]       
        private Texture _textureValue;
        [SerializeField]
        private Shader _shaderValue;
        /// <summary>
        /// The flags are stored as an int and cast to MaterialGlobalIlluminationFlags when applied,
        /// so any combination of flag bits can be kept.
        /// </summary>
        [SerializeField]
        private int _flagsValue;
        [SerializeField]       
        private string _textureName;
        [SerializeField]       
        private Variable _textureNameVar;
        [SerializeField]
        private Variable _valueVar;
        
        protected override void OnExecute()
        {
            // The variable takes precedence, as for the component targets of the other actions;
            // the fixed material is used when no variable is set.
            Material m = _targetVar.GetValue(_target) as Material; 

            // A null or non-Material value leaves nothing to change, so the action ends without
            // writing.
            if (m == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Color:
                    m.color = _valueVar.GetValue(_colorValue);
                    break;
                case Property.GlobalIlluminationFlags:
                    // The int from _valueVar is cast straight to the flags enum with no range
                    // check, so bits that match no named flag pass through unchanged.
                    m.globalIlluminationFlags = (MaterialGlobalIlluminationFlags)_valueVar.GetValue(_flagsValue);
                    break;
                case Property.MainTexture:
                    m.mainTexture =_valueVar.GetValue(_textureValue) as Texture;
                    break;
                // Offset and scale share one case because both read the same Vector2 field. The
                // inner test picks which member receives the value.
                case Property.MainTextureOffset:
                case Property.MainTextureScale:
                    if (_property == Property.MainTextureOffset) m.mainTextureOffset = _valueVar.GetValue(_vector2Value);
                    else m.mainTextureScale = _valueVar.GetValue(_vector2Value);
                    break;
                case Property.ShaderColor:
                case Property.ShaderFloat:
                case Property.ShaderInteger:                
                case Property.ShaderTag:
                case Property.ShaderVector:
                    string n = _propertyNameVar.GetValue(_propertyName);

                    // A null or empty name ends OnExecute without touching the Material, because
                    // each named setter needs a property to address.
                    if (n == null || n.Length == 0)
                    {
                        return;
                    }

                    // This is a second dispatch on the same _property, now with the checked name
                    // n.
                    switch (_property)
                    {
                        case Property.ShaderColor:
                            m.SetColor(n, _valueVar.GetValue(_colorValue));
                            break;
                        case Property.ShaderFloat:
                             m.SetFloat(n, _valueVar.GetValue(_floatValue));
                            break;
                        case Property.ShaderInteger:
                             m.SetInt(n, _valueVar.GetValue(_intValue));
                            break;
                        case Property.ShaderTag:
                             // For ShaderTag, n is the tag key and the string read through
                             // _valueVar is the value given to SetOverrideTag.
                             m.SetOverrideTag(n, _valueVar.GetValue(_stringValue));
                            break;
                        case Property.ShaderVector:
                            m.SetVector(n, _valueVar.GetValue(_vector4Value));
                            break;
                    }
                    break;
                case Property.ShaderTexture:
                case Property.ShaderTextureOffset:
                case Property.ShaderTextureScale:

                    // The texture cases take their name from _textureName and _textureNameVar,
                    // kept apart from _propertyName. They stop early in the same way when that
                    // name is null or empty.
                    string textureName = _textureNameVar.GetValue(_textureName);

                    if (textureName == null || textureName.Length == 0)
                    {
                        return;
                    }

                    if (_property == Property.ShaderTexture)
                    {
                        m.SetTexture(textureName, _valueVar.GetValue(_textureValue) as Texture);
                    }
                    else if (_property == Property.ShaderTextureOffset)
                    { 
                        m.SetTextureOffset(textureName, _valueVar.GetValue(_vector2Value)); 
                    }
                    else
                    { 
                        m.SetTextureScale(textureName, _valueVar.GetValue(_vector2Value)); 
                    }
                    
                    break;
                case Property.RenderQueue:
                    // The int is written to renderQueue with no clamping in this code.
                    m.renderQueue = _valueVar.GetValue(_intValue);
                    break;
                case Property.Shader:
                    // A value that is not a Shader becomes null through the as cast before it is
                    // assigned.
                    m.shader = _valueVar.GetValue(_shaderValue) as Shader;
                    break;
            }
        }
    }
}
