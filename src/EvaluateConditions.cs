/*
 * Function that evaluates its list of conditions and writes the result to its output, when one is
 * set. OnLoad hands the container to ConditionUtils.LoadConditions, and OnExecute calls
 * ConditionUtils.EvaluateConditions with false as its second argument. The other members expose
 * the condition list to editor and container utilities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Evaluates the specified conditions.")]
    [Help("es", "Evalúa las condiciones especificadas.")]
    [AddComponentMenu("")]
    public sealed class EvaluateConditions : Function, IConditionContainer
    {
        [SerializeField] private List<Condition> _conditions = new List<Condition>();
        
        protected override void OnLoad()
        {
            ConditionUtils.LoadConditions(this);
        }
        
        protected override void OnExecute()
        {
            // With no output set, the conditions are not evaluated at all.
            if (_output != null)
            {
                _output.SetValue(ConditionUtils.EvaluateConditions(this, false));
            }
        }
        
        #region IEnumerable<IBlock> implementation
        
        public IEnumerator<Block> GetEnumerator()
        {
            // Enumerates a copy, so changes to the conditions during enumeration do not affect it.
            var blocks = new List<Block>(_conditions.ToArray());
            return blocks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
		
        public bool Contains(Block block)
        {
            if (block != null && block as Condition != null)
            {
                return _conditions.Contains(block as Condition);
            }
            
            return false;
        }

        #endregion
        
        #region IConditionContainer
        
        /// <summary>
        /// Returns the live list rather than a copy.
        /// </summary>
        public List<Condition> GetConditions()
        {
            return _conditions;
        }
        
        public void AddCondition(Condition condition)
        {
            ContainerUtils.AddCondition((IConditionContainer)this, condition);
        }

        public void InsertCondition(Condition condition, int index)
        {
            ContainerUtils.InsertCondition(this, condition, index);
        }
        
        public T AddCondition<T>(string caption = "") where T : Condition
        {
            return ContainerUtils.AddCondition<T>((IConditionContainer)this, caption);
        }
        
        #endregion
    }
}
