/*
 * Legacy container of serialized pools; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Pools : LegacyContainer
    {
        [SerializeField]
        private List<Pool> _pools = new List<Pool>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_pools.ToArray());
        }
    }
}
