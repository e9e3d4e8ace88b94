using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
  /// <summary>
  /// Definition of a pool of objects.
  /// </summary>
  [Help("en", "Definition of a pool of objects.")]
  [Help("es", "Definición de un pool de objetos.")]
  [AddComponentMenu("")]
  public sealed class Pool : ToolBlock
  {
    // Serialized fields.
    [SerializeField] private GameObject _model;
    [SerializeField] private Variable _modelVar;
    [SerializeField] private int _capacity;
    
    // Private fields.
    private List<GameObject> _objects;  // Inits in load.
    /// <summary>
    /// Every pooled object gets an entry with false for free and true for in use; ReleaseObject
    /// ignores objects missing from this dictionary.
    /// </summary>
    private Dictionary<GameObject, bool> _usage =
      new Dictionary<GameObject, bool>();

    private Transform _initParent;      // Cached model values.
    private Vector3 _initPosition;
    private Vector3 _initRotation;
    private Vector3 _initScale;
    
    private int _cursor;
    
    private Dictionary<GameObject, Rigidbody> _rigidbody =
      new Dictionary<GameObject, Rigidbody>();

    private Dictionary<GameObject, Rigidbody2D> _rigidbody2d =
      new Dictionary<GameObject, Rigidbody2D>();

    // Public properties.

    /// <summary>
    /// Model for instantiation (same as pooled objects).
    /// </summary>
    public GameObject model
    {
      get { return _modelVar.GetValue(_model) as GameObject; }
    }

    /// <summary>
    /// Maximum number of instances that can be in use at a time in the pool. Note that number of
    /// objects in used is kept always equal to the capacity.
    /// </summary>
    public int capacity
    {
      get { return _capacity; }
    }
    
    // Init in Unity.

    protected override void OnUpgrade()
    {
      if (versionInt < VersionUtils.v10Int)
      {
        // Performed only on the first upgrading step.
        // Move upgrading to OnLoad() otherwise, since OnPostUpgrade() can fail because model
        // not being immediate upgraded (if no Blocks.cs has been resaved yet).
        
        HideInInspector();
        SetId();  // If no key pool.
        enabledInEditor = enabled;
        enabled = false;  // Don't save pool in game flow at runtime.
        Upgrader._GetUpgradeGameFlow(gameObject).AddBlock(this);  // Post-upgrade pool.
      }
    }
    
    // Init in C#.

    protected override void OnLoad()
    {
      // Check if block is not in flow.
      if (OrphanityCheck()) return;
      
      // Resaved with attached lists (not needed any more).
      if (_objects != null) return;  // OnLoad() is only called once (no C# reset).
      
      // Get model.
      GameObject model = this.model;
      
      // No model defined.
      if (model == null)
      {
        _capacity = 0;
        return;
      }
      
      // Has a model:
      
      // Model is the same as the pool owner (this create endless loop in runtime).
      if (model == gameObject)
      {
        _capacity = 0;
        return;
      }
      
      // Create the pool.
      _objects = new List<GameObject>();
      for (int k = 0; k < _capacity; k++)
      {
        // Instantiate an object.
        GameObject go = Instantiate(model) as GameObject;
        if (go == null)
        {
          // A failed instantiate lowers the capacity; the index k keeps running, so object names
          // may skip numbers.
          _capacity--;
          continue;
        }
        
        // Cache parent, position, rotation, and scale for desactivation pooling.
        if (k == 0)
        {
          // Reset values are taken from the first clone, and the pool transform becomes the parent
          // that released objects return to.
          _initParent = transform;
          _initPosition = go.transform.localPosition;
          _initRotation = go.transform.localEulerAngles;
          _initScale = go.transform.localScale;
        }

        // Add to collections.
        _objects.Add(go);
        Blocks.LoadBlocksInGameObject(go);
        // Example: model "Bullet" gives clones "Bullet0", "Bullet1" and so on.
        go.name = model.name + k;
        
        // Add to hierarchy.
        go.transform.parent = transform;
        
        // The object will be activated when used.
        go.SetActive(false);
        
        // Dictionaries.
        _usage.Add(go, false);
        // The rigidbodies are cached once, so ReleaseObject does no component lookups.
        _rigidbody.Add(go, go.GetComponent<Rigidbody>());
        _rigidbody2d.Add(go, go.GetComponent<Rigidbody2D>());
        
        // Add PoolStamp to clone to balance hierarchy changes.
        PoolStamp stamp = go.GetComponent<PoolStamp>();
        // An existing PoolStamp from the model is reused so a clone never carries two of them.
        stamp = stamp == null ? go.AddComponent<PoolStamp>() : stamp;
        stamp.pool = this;
      }
    }

    // Public methods.
    
    /// <summary>
    /// Get an instance from the pool, returning null if no objects from pool are available.
    /// </summary>
    /// <param name="activate">Should activate gameObject where instantiated?</param>
    /// <returns>An instance from the pool or null if not available.</returns>
    public GameObject GetObject(bool activate = false)
    {
      // Find a free object from cursor.
      int startPos = _cursor;
      // Round-robin search from the cursor to the end, then from 0 up to the start; each slot is
      // checked at most once per call.
      while (_cursor < _capacity)
      {
        GameObject go = GetObjectAtIndexIfNotInUse(_cursor++, activate);
        if (go != null) return go;
      }
      
      // Find from begining until start.
      _cursor = 0;
      while (_cursor < startPos)
      {
        GameObject go = GetObjectAtIndexIfNotInUse(_cursor++, activate);
        if (go != null) return go;
      }
      
      // No objects available (cursor points to start position in this case).
      return null;
    }

    private GameObject GetObjectAtIndexIfNotInUse(int index, bool activate = false)
    {
      GameObject go = _objects[index];
      // With no model, _objects is null, but _capacity is 0, so this line is never reached.
      if (!_usage[go])
      {
        _usage[go] = true;  // Mark as is use.
        if (activate) go.SetActive(true);
        return go;
      }

      return null;
    }

    /// <summary>
    /// Release an object to the pool, making it available again.
    /// </summary>
    /// <param name="go">Instance to release.</param>
    public void ReleaseObject(GameObject go)
    {
      // Foreign objects and objects that are already free are ignored, so a double release is
      // harmless.
      if (_usage.ContainsKey(go) && _usage[go])
      {
        _usage[go] = false;  // Mark as free.
        go.SetActive(false);
        go.transform.parent = _initParent;
        go.transform.localPosition = _initPosition;
        go.transform.localEulerAngles = _initRotation;
        go.transform.localScale = _initScale;
        
        // Deactivations on the parent dont reset rigidbody (not sleeping until next exit).
        // Take in mind that Rigidbody & Rigidbody2D is messy, alwsays false in Rigidbody,
        // while could be false on Rigidbody2D when deactivation is applied in parent.
        Rigidbody rb = _rigidbody[go];
        if (rb != null)
        {
          // Only one body is put to sleep; a Rigidbody2D is handled only when no 3D Rigidbody
          // exists.
          rb.Sleep();
        }
        else
        {
          Rigidbody2D rb2d = _rigidbody2d[go];
          if (rb2d != null) rb2d.Sleep();
        }
      }
    }

    /// <summary>
    /// Release all objects of the pool.
    /// </summary>
    public void ReleaseAll()
    {
      for (int k = 0; k < _capacity; k++) ReleaseObject(_objects[k]);
      // The next GetObject() scans from the first slot.
      _cursor = 0;
    }
  }
}
