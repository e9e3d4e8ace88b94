/*
 * Writes a child GameObject of a target to _output, picking it by an index that is clamped into
 * the valid range. The target defaults to this GameObject.
 */
using UnityEngine;
namespace GameFlow
{
    [Help("en","Gets a child of the specified GameObject.")]
    [Help("es","Obtiene un hijo del GameObject especificado.")]
    [AddComponentMenu("")]
    public sealed class GetChild : Function
    {
        [SerializeField]
        private GameObject _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private int _childIndex;

        [SerializeField]
        private Variable _childIndexVar;

        protected override void OnReset()
        {
            _target = gameObject;
        }

        protected override void OnExecute()
        {
            // Without an output there is nowhere to write, so nothing else runs.
            if(_output == null)
                return;

            GameObject target = _targetVar.GetValue(_target) as GameObject;
            if(target == null)
                return;
            
            int count = target.transform.childCount;
            // With no children there is no index to clamp into, so nothing is written.
            if(count == 0)
                return;

            int index = _childIndexVar.GetValue(_childIndex);
            // Out-of-range indices snap to the nearest end: with 3 children, 5 gives 2 and -1
            // gives 0.
            index = Mathf.Clamp(index, 0, count - 1);
            _output.SetValue(target.transform.GetChild(index).gameObject);
        }
    }
}
