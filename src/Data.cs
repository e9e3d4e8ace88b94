/*
 * Legacy container of serialized data blocks; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Data : LegacyContainer
    {
        [SerializeField]
        private List<DataBlock> _data = new List<DataBlock>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_data.ToArray());
        }
    }
}
