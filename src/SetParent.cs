/*
 * Moves a GameObject's Transform under another object's Transform. When the parent resolves to
 * null, the object is detached to the scene root instead.
 */
using System;
using UnityEngine;

namespace GameFlow {

  [Help("en", "Assigns a new parent to the specified object.")]
  [Help("es", "Asigna un nuevo objeto padre al objeto especificado.")]
  [AddComponentMenu("")]
  public sealed class SetParent : Action {

    #region Private Fields
    [SerializeField] private GameObject _target;
    [SerializeField] private Variable _targetVar;
    [SerializeField] private GameObject _parent;
    [SerializeField] private Variable _parentVar;
    #endregion

    #region Public Properties
    public GameObject target {
      // The variable's value is used when available, with the serialized object as the fallback.
      // The 'as' cast turns any value that is not a GameObject into null.
      get { return _targetVar.GetValue(_target) as GameObject; }
    }

    public GameObject parent {
      get { return _parentVar.GetValue(_parent) as GameObject; }
    }
    #endregion

    #region Protected Methods
    protected override void OnExecute() {
      Execute(target, parent);
    }

    public static void Execute(GameObject target, GameObject parent) {
      // A null target does nothing. A null parent clears Transform.parent, and assigning that
      // property keeps the object's world position.
      if (target != null) {
        target.GetComponent<Transform>().parent =
            ((parent != null) ? (parent.GetComponent<Transform>()) : null);
      }
    }
    #endregion

  }

}
