/*
 * Base for actions that take one value of many possible types. Each typed getter asks the linked
 * value variable and passes the serialized literal of that type as its default, so an action can
 * be configured with either a constant or a variable. Reset refills every literal from virtual
 * GetDefault methods that subclasses override to pick their own defaults, and it leaves the linked
 * variable as it is.
 */
namespace GameFlow {
  using System;
  using UnityEngine;

  public abstract class ValueAction : Action {
    #region Public

    public string stringValue {
      get { return _valueVar.GetValue(_stringValue); }
    }

    public int intValue {
      get { return _valueVar.GetValue(_intValue); }
    }

    public float floatValue {
      get { return _valueVar.GetValue(_floatValue); }
    }

    public bool boolValue {
      get { return _valueVar.GetValue(_boolValue); }
    }

    public Rect rectValue {
      get { return _valueVar.GetValue(_rectValue); }
    }

    public Vector2 vector2Value {
      get { return _valueVar.GetValue(_vector2Value); }
    }

    public Vector3 vector3Value {
      get { return _valueVar.GetValue(_vector3Value); }
    }

    public Color colorValue {
      get { return _valueVar.GetValue(_colorValue); }
    }

    public UnityEngine.Object objectValue {
      get { return _valueVar.GetValue(_objectValue); }
    }

    /// <summary>
    /// Unlike the other getters this one checks for null itself, because the variable's enum is
    /// read through a property and converted rather than given a default.
    /// </summary>
    public int enumIntValue {
      get {
        if (_valueVar != null)
          return Convert.ToInt32(_valueVar.enumValue);
        else
          return _enumIntValue;
      }
    }

    public AnimationCurve animationCurveValue {
      get { return _valueVar.GetValue(_animationCurveValue); }
    }

    public Bounds boundsValue {
      get { return _valueVar.GetValue(_boundsValue); }
    }

    public Quaternion quaternionValue {
      get { return _valueVar.GetValue(_quaternionValue); }
    }

    public Vector4 vector4Value {
      get { return _valueVar.GetValue(_vector4Value); }
    }
    #endregion


    #region Serialized fields
    [SerializeField]
    private string _stringValue;
    [SerializeField]
    private int _intValue;
    [SerializeField]
    private float _floatValue;
    [SerializeField]
    private bool _boolValue;
    [SerializeField]
    private Rect _rectValue;
    [SerializeField]
    private Vector2 _vector2Value;
    [SerializeField]
    private Vector3 _vector3Value;
    [SerializeField]
    private Color _colorValue;
    [SerializeField]
    private UnityEngine.Object _objectValue;
    [SerializeField]
    private int _enumIntValue;
    [SerializeField]
    private AnimationCurve _animationCurveValue;
    [SerializeField]
    private Bounds _boundsValue;
    [SerializeField]
    private Quaternion _quaternionValue;
    [SerializeField]
    private Vector4 _vector4Value;
    /// <summary>
    /// When set, every typed getter above consults this variable, and it decides GetDataType.
    /// </summary>
    [SerializeField]
    private Variable _valueVar;

    public Variable valueVar {
      get { return _valueVar; }
    }
    #endregion


    #region Reset
    /// <summary>
    /// Called on reset; it overwrites every literal, so values entered earlier are lost.
    /// </summary>
    protected override void OnReset() {
      _stringValue = GetDefaultStringValue();
      _intValue = GetDefaultIntValue();
      _floatValue = GetDefaultFloatValue();
      _boolValue = GetDefaultBoolValue();
      _vector2Value = GetDefaultVector2Value();
      _vector3Value = GetDefaultVector3Value();
      _rectValue = GetDefaultRectValue();
      _colorValue = GetDefaultColorValue();
      _objectValue = GetDefaultObjectValue();
      // Enum defaults are kept only as integers, so the enum type itself is not stored.
      _enumIntValue = Convert.ToInt32(GetDefaultEnumValue());
      _animationCurveValue = GetDefaultAnimationCurveValue();
      _boundsValue = GetDefaultBoundsValue();
      _quaternionValue = GetDefaultQuaternionValue();
      _vector4Value = GetDefaultVector4Value();
    }

    /// <summary>
    /// Subclasses override these to give a new action its starting values; OnReset calls them.
    /// </summary>
    virtual protected string GetDefaultStringValue() { return ""; }
    virtual protected int GetDefaultIntValue() { return 0; }

    virtual protected float GetDefaultFloatValue() { return 0.0f; }

    virtual protected bool GetDefaultBoolValue() { return false; }

    virtual protected Vector2 GetDefaultVector2Value() { return Vector2.zero; }

    virtual protected Vector3 GetDefaultVector3Value() { return Vector3.zero; }

    virtual protected Rect GetDefaultRectValue() { return RectExt.zero; }

    virtual protected Color GetDefaultColorValue() { return Color.black; }

    virtual protected UnityEngine.Object GetDefaultObjectValue() { return null; }

    virtual protected System.Enum GetDefaultEnumValue() { return None.None; }

    /// <summary>
    /// A new curve on each call, so each reset gets its own instance rather than a shared one.
    /// </summary>
    virtual protected AnimationCurve GetDefaultAnimationCurveValue() { return new AnimationCurve(); }

    virtual protected Bounds GetDefaultBoundsValue() { return new Bounds(Vector3.zero, Vector3.zero); }

    virtual protected Quaternion GetDefaultQuaternionValue() { return Quaternion.identity; }

    virtual protected Vector4 GetDefaultVector4Value() { return Vector4.zero; }
    #endregion


    /// <summary>
    /// Returns the linked variable's data type, or the caller's default when no variable is linked,
    /// since a literal carries no type of its own.
    /// </summary>
    public DataType GetDataType(DataType defaultDataType) {
      if (_valueVar != null)
        return _valueVar.dataType;
      else
        return defaultDataType;
    }

  }
}
