using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameFlow
{
	/// <summary>
	/// Reflection helpers usable at runtime.
	/// </summary>
	public static class RuntimeReflection
	{
		/// <summary>
		/// The type with this full name in any loaded assembly, or null.
		/// </summary>
		public static Type GetType(string typeName)
		{
			if (string.IsNullOrEmpty(typeName)) return null;
			Type type = Type.GetType(typeName);
			if (type != null) return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName);
				if (type != null) return type;
			}
			return null;
		}

		public static object GetPropertyValue(Type type, object target, string propertyName)
		{
			PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return property != null ? property.GetValue(target, null) : null;
		}

		/// <summary>
		/// The instance methods of the target (its own and inherited), leaving out property and event
		/// accessors and generic methods.
		/// </summary>
		public static MethodInfo[] GetMethods(object target, bool publicOnly)
		{
			if (target == null) return null;
			var flags = BindingFlags.Instance | BindingFlags.Public | (publicOnly ? 0 : BindingFlags.NonPublic);
			var methods = new List<MethodInfo>();
			foreach (MethodInfo method in target.GetType().GetMethods(flags))
			{
				if (!method.IsSpecialName && !method.ContainsGenericParameters)
					methods.Add(method);
			}
			return methods.ToArray();
		}
	}
}
