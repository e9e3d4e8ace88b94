/*
 * Legacy container of serialized variables; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Variables : LegacyContainer
    {
        [SerializeField]
        private List<Variable> _variables = new List<Variable>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_variables.ToArray());
        }
    }
}
