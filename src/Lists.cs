/*
 * Legacy container of serialized lists; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Lists : LegacyContainer
    {
        [SerializeField]
        private List<List> _lists = new List<List>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_lists.ToArray());
        }
    }
}
