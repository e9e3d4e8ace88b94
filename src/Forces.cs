/*
 * Legacy container of serialized forces; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Forces : LegacyContainer
    {
        [SerializeField]
        private List<Force> _forces = new List<Force>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_forces.ToArray());
        }
    }
}
