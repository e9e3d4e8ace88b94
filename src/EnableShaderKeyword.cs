/*
 * Enables a shader keyword either globally for all shaders or on one Material, as the scope field
 * selects. The keyword and material are read through their Variables. The static overloads skip a
 * null or empty keyword, and the material overload also skips a null material.
 */
using UnityEngine;

using System;

namespace GameFlow
{
    [Help("en", "Sets a global shader keyword.")]
    [Help("es", "Habilita una palabra clave para todos los shaders.")]
    [AddComponentMenu("")]
    public sealed class EnableShaderKeyword : Action
    {
        public enum Scope
        {
            Global,
            Material
        }
        
        [SerializeField] private Scope    _scope = Scope.Global;
        /// <summary>
        /// Used only when the scope is Material and ignored for Global.
        /// </summary>
        [SerializeField] private string   _keyword;
        [SerializeField] private Material _material;
        
        [SerializeField] private Variable _keywordVar;
        [SerializeField] private Variable _materialVar;

        protected override void OnExecute()
        {
            var keyword = _keywordVar.GetValue(_keyword);
            
            switch (_scope)
            {
            case Scope.Global:
                Execute(keyword);
                break;
                
            case Scope.Material:
                // A value that is not a Material is cast to null, so the keyword is not set.
                Execute(keyword, _materialVar.GetValue(_material) as Material);
                break;
            }
        }
        
        public static void Execute(string keyword)
        {
            if (keyword == null || keyword.Length == 0)
            {
                return;
            }
            
            Shader.EnableKeyword(keyword);
        }
        
        public static void Execute(string keyword, Material material)
        {
            if (keyword == null || keyword.Length == 0 || material == null)
            {
                return;
            }
            
            material.EnableKeyword(keyword);
        }
    }
}
