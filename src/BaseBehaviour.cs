using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Common GameFlow public behaviours base class.
    /// </summary>
    public abstract class BaseBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Has the object been initialized one time?
        /// </summary>
        /// <value><c>true</c> if the object has been initialized; otherwise, <c>false</c>.</value>
        public bool initialized
        {
            get { return _initialized; }
        }
        
        /// <summary>
        /// Is this object in execution state of the <c>Reset()</c> method?
        /// </summary>
        /// <value><c>true</c> if <c>Reset()</c> event is being executed; otherwise, <c>false</c>.</value>
        public bool reset
        {
            get { return _reset; }
        }
        
        /// <summary>
        /// Gets or sets the version of the object.
        /// </summary>
        /// <value>The version string.</value>
        protected string version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
                // -1 marks the cached integer as stale so versionInt reparses on next read.
                _versionInt = -1;
            }
        }
        
        /// <summary>
        /// Gets the version as an integer.
        /// </summary>
        /// <value>The integer version.</value>
        /// <remarks>The version string is converted for performance purposes.</remarks>
        protected int versionInt
        {
            get
            {
                // Any negative value means not yet parsed, so a version that parses to a negative
                // number is parsed again on every read.
                if (_versionInt < 0)
                {
                    _versionInt = VersionUtils.VersionStringToInt(_version);
                }
                return _versionInt;
            }
        }
        
        /// <summary>Flags the object as initialized.</summary>
        [SerializeField][HideInInspector]
        bool _initialized = false;
        
        /// <summary>Flags the object as reset.</summary>
        [SerializeField][HideInInspector]
        bool _reset = false;

        /// <summary>Flags the object as moved.</summary>
        [SerializeField][HideInInspector]
        bool _moved = false;

        /// <summary>Flags the object as dirty.</summary>
        [HideInInspector]
        bool _dirty = false;
        
        /// <summary>Internal version tag string.</summary>
        [SerializeField][HideInInspector]
        string _version = Plugin.version;

        /// <summary>Internal version tag integer.</summary>
        [HideInInspector]
        int _versionInt = -1;

        /// <summary>
        /// Unity calls this when the component is added or reset in the editor; the flag is set
        /// before _OnReset so overrides can test reset.
        /// </summary>
        void Reset()
        {
            SetResetFlag();
            _OnReset();
        }

        /// <summary>Sets the object as reset.</summary>
        protected void SetResetFlag()
        {
            _reset = true;
        }

        /// <summary>Clears the reset flag.</summary>
        protected void ClearResetFlag()
        {
            // Clearing the reset flag also marks the object as initialized for good; nothing shown
            // clears _initialized afterwards.
            _initialized = true;
            _reset = false;
        }

        /// <summary>
        /// Internal hook so derived base classes can wrap OnReset; Action.Reset also calls it.
        /// </summary>
        internal virtual void _OnReset()
        {
            OnReset();
        }

        /// <summary>
        /// Is called when the object is reset.
        /// </summary>
        protected virtual void OnReset()
        {
        }

        /// <summary>Performs the Reset operation manually calling _OnReset.</summary>
        protected void PerformReset()
        {
            // Runs the reset handlers without setting the reset flag.
            _OnReset();
        }
        
        /// <summary>
        /// Sets the dirty status of the object.
        /// </summary>
        /// <param name="dirty">If set to <c>true</c> sets to dirty, otherwise clears dirty status.</param>
        public void SetDirty(bool dirty)
        {
            _dirty = dirty;
        }

        /// <summary>
        /// Check if it is dirty.
        /// </summary>
        /// <returns><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</returns>
        public bool IsDirty()
        {
            return _dirty;
        }

        /// <summary>
        /// Determines whether this instance is hidden in inspector.
        /// </summary>
        /// <returns><c>true</c> if this instance is hidden in inspector; otherwise, <c>false</c>.</returns>
        protected bool IsHiddenInInspector()
        {
            return ObjectUtils.IsHiddenInInspector(this);
        }
        
        /// <summary>
        /// Determines whether this instance is editable.
        /// </summary>
        /// <returns><c>true</c> if this instance is editable; otherwise, <c>false</c>.</returns>
        protected bool IsEditable()
        {
            return ObjectUtils.IsEditable(this);
        }

        /// <summary>
        /// Makes the behaviour hidden in inspector.
        /// </summary>
        protected void HideInInspector()
        {
            ObjectUtils.HideInInspector(this);
        }
        
        /// <summary>
        /// Makes the behaviour editable in inspector.
        /// </summary>
        protected void MakeEditable()
        {
            ObjectUtils.MakeEditable(this);
        }

        /// <summary>
        /// Makes the behaviour not editable in inspector.
        /// </summary>
        protected void MakeNotEditable()
        {
            ObjectUtils.MakeNotEditable(this);
        }
        
        /// <summary>
        /// Gets the version label.
        /// </summary>
        /// <returns>The version label.</returns>
        protected string GetVersionLabel()
        {
            return _version;
        }
    }
}
