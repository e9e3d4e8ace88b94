/*
 * Base for named data blocks: reset fills an empty id with the concrete class name, disables the
 * component and then runs the subclass reset, and controls and selectors read that id unless a
 * subclass overrides their getters.
 */
namespace GameFlow {
  using UnityEngine;

  [AddComponentMenu("")]
  public abstract class DataBlock : Block, IIdentifiable {
    [SerializeField]
    string _id = "";

    /// <summary>
    /// Blocks saved before version 1.0 are added to the GameFlow found for upgrading their
    /// GameObject.
    /// </summary>
    protected override void OnUpgrade() {
      if (this.versionInt < VersionUtils.v10Int) {
        var gameFlow = Upgrader._GetUpgradeGameFlow(this.gameObject);
        gameFlow.AddBlock(this);
      }
    }

    public virtual string id {
      get { return _id; }
      set { _id = value; }
    }

    internal override void _OnReset() {
      SetId();
      enabled = false;
      OnReset();
    }

    protected void SetId() {
      _id = _id == "" ? GetType().Name : _id;
    }

    public virtual string GetIdForControls() {
      return _id;
    }

    public virtual string GetIdForSelectors() {
      return _id;
    }

    public virtual string GetTypeForSelectors() {
      return GetType().Name;
    }

    public virtual bool AcceptsRename() {
      return true;
    }

    public override string ToString() {
      return string.Format("{0}<{1}> ({2})", this.gameObject.name, this.id, this.GetType().FullName);
    }
  }
}
