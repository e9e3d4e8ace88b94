/*
 * Legacy container of serialized rays; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Rays : LegacyContainer
    {
        [SerializeField]
        private List<Ray> _rays = new List<Ray>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_rays.ToArray());
        }
    }
}
