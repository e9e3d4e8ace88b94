/*
 * Legacy container of serialized commands; upgrading passes them to ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Commands : LegacyContainer
    {
        [SerializeField]
        private List<Command> _commands = new List<Command>();

        internal override void _Upgrade()
        {
            // ToArray hands ExtractBlocks a separate array, not the live list.
            ExtractBlocks(_commands.ToArray());
        }
    }
}
