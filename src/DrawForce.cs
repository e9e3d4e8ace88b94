/*
 * Gizmo action that draws a Force component in one of two colors, picked by whether the Force's
 * object, or a parent of it, is in the current selection. Each value is read through its paired
 * Variable, which is given the serialized field.
 */
using UnityEngine;


namespace GameFlow
{
    [Help("en", "Draws the specified Force.")]
    [Help("es", "Dibuja la fuerza (Force) especificada.")]
    [AddComponentMenu("")]
    public sealed class DrawForce : DrawGizmosAction
    {
        [SerializeField] private Force    _force;
        [SerializeField] private Color    _selectedColor   = Color.clear;
        [SerializeField] private Color    _unselectedColor = Color.white;
        
        [SerializeField] private Variable _forceVar;
        [SerializeField] private Variable _selectedColorVar;
        [SerializeField] private Variable _unselectedColorVar;
        
        protected override void OnReset()
        {
            // Resetting picks the Force on this same object, which may be none.
            _force = gameObject.GetComponent<Force>();
        }
        
        protected override void OnExecute()
        {
            var force = _forceVar.GetValue(_force) as Force;
            // When no Force is resolved, nothing is drawn.
            if (force == null) { return; }
            
            var selected = HierarchyUtils.SelectionContains(force.gameObject) ||
                           HierarchyUtils.SelectionContainsParentOf(force.gameObject);
            var color = selected ?
                _selectedColorVar.GetValue(_selectedColor) : _unselectedColorVar.GetValue(_unselectedColor);
            
            force.Draw(color);
        }
    }
}
