namespace GameFlow {
  using System;
  using System.Reflection;

  public static class TypeUtils {
    public static bool IsAnyOf(this Type type, Type[] types) {
      if (type == null || types == null)
        return false;

      for (int i = 0; i < types.Length; ++i) {
        if (type == types[i])
          return true;
      }
      return false;
    }

    public static string GetNiceName(this Type type) {
      if (type == null)
        return "";

      if (type == typeof(int)
        || type == typeof(uint)
        || type == typeof(System.UInt16)
        || type == typeof(System.Int16)
        || type == typeof(System.UInt32)
        || type == typeof(System.Int32)
        || type == typeof(System.UInt64)
        || type == typeof(System.Int64))
        return "Integer";
      if (type == typeof(float)
        || type == typeof(double)
        || type == typeof(System.Single))
        return "Float";

#if NETFX_CORE
      return type.Name;
#else
      return type.Name;
#endif
    }

    public static bool HasAttribute(this Type objType, Type attrType) {
      if (objType == null)
        return false;

#if NETFX_CORE
      var attrs = objType.GetTypeInfo().GetCustomAttributes(true);
#else
      var attrs = objType.GetCustomAttributes(true);
#endif

      foreach (var attr in attrs) {
        if (attr.GetType() == attrType)
          return true;
      }
      return false;
    }

    public static bool IsUnsupportedType(Type type) {
      var unsupported = type.IsArray;

#if NETFX_CORE
      unsupported |= type.IsConstructedGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>);
#else
      unsupported |= type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>);
#endif

      return unsupported;
    }
  }
}
