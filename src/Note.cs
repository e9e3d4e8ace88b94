#if UNITY_EDITOR
#endif
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Text note with an optional link to a GameObject.")]
    [Help("es", "Nota de texto con un enlace opcional a un GameObject.")]
    [AddComponentMenu("")]
    public sealed class Note : Block
    {
        [SerializeField] private bool _showLink;
        [SerializeField] private GameObject _link;
        [SerializeField] private string _id = "";
        [SerializeField, TextArea(1, 1024)] private string _text = "This is an editable note.";

        public string title { get { return _id; } set { _id = value; } }
        public string text  { get { return _text; } set { _text = value; } }
        public GameObject link { get { return _link; } set { _link = value; _showLink = value != null; } }

        protected override void OnUpgrade()
        {
            if (versionInt < VersionUtils.v10Int)
            {
                HideInInspector();
                enabled = false;
                SetTitle();
                Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(this);
            }
        }

        internal override void _OnReset()
        {
            enabled = false;
            SetTitle();
        }

        private void SetTitle()
        {
            _id = (_id != "") ? _id : GetType().Name;
        }

        protected override void OnLoad() {
            if (OrphanityCheck()) { return; }
        }

        public override string ToString()
        {
            return string.Format("{0}<{1}> ({2})", gameObject.name, title, GetType().FullName);
        }
    }
}
