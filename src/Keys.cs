/*
 * Legacy container of serialized keys; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Keys : LegacyContainer
    {
        [SerializeField]
        private List<Key> _keys = new List<Key>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_keys.ToArray());
        }
    }
}
