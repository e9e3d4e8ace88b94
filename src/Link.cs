#if UNITY_EDITOR
#endif
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [HideInSelector]
    public sealed class Link : Block
    {
        [SerializeField] private Variable _titleVar;
        [SerializeField] private Variable _descriptionVar;
        [SerializeField] private GameObject _target;

        [SerializeField] private string _title = "";
        [SerializeField, TextArea(2, 64)] private string _description = "";

        public string title { get { return _titleVar.GetValue(_title); } }
        public string description { get { return _descriptionVar.GetValue(_description); } }
        public GameObject target { get { return _target; } }
    }
}
