/*
 * Legacy container of serialized notes; upgrading passes a copy of them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Notes : LegacyContainer
    {
        [SerializeField]
        private List<Note> _notes = new List<Note>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_notes.ToArray());
        }
    }
}
