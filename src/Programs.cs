/*
 * Legacy container of serialized programs; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Programs : LegacyContainer
    {
        [SerializeField]
        private List<Program> _programs = new List<Program>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_programs.ToArray());
        }
    }
}
