/*
 * Legacy container of serialized tool blocks; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Tools : LegacyContainer
    {
        [SerializeField]
        private List<ToolBlock> _tools = new List<ToolBlock>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_tools.ToArray());
        }
    }
}
