/*
 * Legacy container of serialized paths; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Paths : LegacyContainer
    {
        [SerializeField]
        private List<Path> _paths = new List<Path>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_paths.ToArray());
        }
    }
}
