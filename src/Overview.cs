#if UNITY_EDITOR
#endif
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    public sealed class Overview : LegacyContainer
    {
        [SerializeField]
        private List<Link> _links = new List<Link>();

        internal override void _Upgrade()
        {
            for (int i = 0; i < _links.Count; i++)
            {
                Link link = _links[i];
                if (link != null)
                {
                    Note note = BlockFactory.CreateBlock<Note>(gameObject);
                    if (note != null)
                    {
                        note.title = link.title;
                        note.text = link.description;
                        note.link = link.target;
                        Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(note);
                    }
                }
            }
        }
    }
}
