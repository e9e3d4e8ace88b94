/*
 * Adds a component to a GameObject, with the component type given by name, and writes the new
 * component to the function's output. The type property turns _typeName into a Type lazily and
 * caches it. It looks the name up again only when the name no longer matches the cached type's
 * full name.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds a component to the specified GameObject.")]
    [Help("es", "Agrega un componente al GameObject especificado.")]
    [AddComponentMenu("")]
    public sealed class AddComponent : Function
    {
        [SerializeField] private GameObject _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private string _typeName = _defaultType.FullName;
        private Type _type;

        public GameObject target
        {
            get
            {
                return _targetVar.GetValue(_target) as GameObject;
            }
        }

        public Type type
        {
            get
            {
                // A null name falls back to the default type and also restores the stored name, so
                // later reads take the cached path.
                if (_typeName == null)
                {
                    _typeName = _defaultType.FullName;
                    _type = _defaultType;
                }
                else if (_type == null || _typeName != _type.FullName)
                {
                    // Because the cache check compares full names, changing _typeName forces a new
                    // lookup on the next read.
                    _type = RuntimeReflection.GetType(_typeName);
                }

                return _type;
            }
        }

        protected override void OnReset()
        {
            _target = gameObject;
        }

        protected override void OnExecute()
        {
            _output.SetValue(Execute(target, type));
        }

        public static Component Execute(GameObject gameObject, Type type)
        {
            if (gameObject == null)
            {
                return null;
            }

            // If the type is null, nothing is added and null is returned, which OnExecute stores
            // as the output.
            if (type == null)
            {
                return null;
            }

            return gameObject.AddComponent(type);
        }

        /// <summary>
        /// Serves as the initial value of _typeName and as the fallback when that name is null.
        /// </summary>
        static Type _defaultType = typeof(Light);
    }
}
