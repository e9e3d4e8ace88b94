/*
 * Legacy container of serialized timers; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Timers : LegacyContainer
    {
        [SerializeField]
        private List<Timer> _timers = new List<Timer>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_timers.ToArray());
        }
    }
}
