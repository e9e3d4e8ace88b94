/*
 * Legacy container of serialized localization blocks; upgrading passes a copy of them to
 * ExtractBlocks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Localizations : LegacyContainer
    {
        [SerializeField]
        private List<Localization> _localizations = new List<Localization>();

        internal override void _Upgrade()
        {
            ExtractBlocks(_localizations.ToArray());
        }
    }
}
