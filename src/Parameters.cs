/*
 * Legacy container of serialized parameters; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Parameters : LegacyContainer
    {
        [SerializeField]
        private List<Parameter> _parameters = new List<Parameter>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_parameters.ToArray());
        }
    }
}
