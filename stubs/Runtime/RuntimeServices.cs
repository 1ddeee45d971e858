// Stand-in for the Boo runtime's dynamic operations (Boo.Lang.Runtime.RuntimeServices), written for this
// project from the game's calls: the late-bound conversions, comparisons and operators that the UnityScript
// compiler emitted where a value's type was only known at run time.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Converts value to toType: null stays null, a value that already is one is returned as it is, a number
		// becomes another number type, and a user-defined implicit or explicit conversion is used when one
		// exists. Otherwise the value is returned unchanged and the caller's cast reports the mismatch.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType == null) return value;
			if (toType.IsInstanceOfType(value)) return value;
			if (IsNumeric(value) && (IsNumericType(toType) || toType == typeof(bool)))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			if (value is bool && IsNumericType(toType))
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			MethodInfo conversion = FindConversion(value.GetType(), toType);
			if (conversion != null) return conversion.Invoke(null, new object[] { value });
			return value;
		}

		// The == of a dynamically typed expression: numbers of any type compare by value, strings by their
		// text, types with their own == use it (so a destroyed engine object equals null), anything else by
		// Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (IsNumeric(lhs) && IsNumeric(rhs)) return CompareNumbers(lhs, rhs) == 0;
			string ls = lhs as string;
			string rs = rhs as string;
			if (ls != null || rs != null) return ls != null && rs != null && string.Equals(ls, rs, StringComparison.Ordinal);
			MethodInfo userOp = FindBinaryOperator("op_Equality", lhs, rhs);
			if (userOp != null) return ToBool(userOp.Invoke(null, new object[] { lhs, rhs }));
			if (lhs == null || rhs == null) return false;
			System.Array la = lhs as System.Array;
			System.Array ra = rhs as System.Array;
			if (la != null && ra != null) return op_Equality(la, ra);
			return lhs.Equals(rhs);
		}

		// A binary operator on two dynamically typed values; the game only adds ("+"): with a string operand the
		// text is joined, two numbers add in the wider of their types (int, long, float, double).
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "+" || operatorName == "op_Addition")
			{
				if (lhs is string || rhs is string) return string.Concat(lhs, rhs);
				if (IsNumeric(lhs) && IsNumeric(rhs))
				{
					int rank = Math.Max(Rank(lhs), Rank(rhs));
					if (rank >= 3) return ToDouble(lhs) + ToDouble(rhs);
					if (rank == 2) return (float)ToDouble(lhs) + (float)ToDouble(rhs);
					if (rank == 1) return ToLong(lhs) + ToLong(rhs);
					return (int)ToLong(lhs) + (int)ToLong(rhs);
				}
			}
			throw new InvalidOperationException("operator " + operatorName + " is not defined for "
				+ TypeName(lhs) + " and " + TypeName(rhs));
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		// Two arrays are equal when both are null, or both have the same length and equal elements.
		public static bool op_Equality(System.Array lhs, System.Array rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null || rhs == null) return false;
			if (lhs.Length != rhs.Length) return false;
			for (int i = 0; i < lhs.Length; i++)
			{
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
			}
			return true;
		}

		// The truth of a dynamically typed value: null, false, zero and the empty string are false; a type
		// with its own conversion to bool (an engine object) uses it; anything else is true.
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			string s = value as string;
			if (s != null) return s.Length > 0;
			if (IsNumeric(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			MethodInfo conversion = FindConversion(value.GetType(), typeof(bool));
			if (conversion != null) return (bool)conversion.Invoke(null, new object[] { value });
			return true;
		}

		public static bool UnboxBoolean(object value)
		{
			if (value is bool) return (bool)value;
			return ((IConvertible)value).ToBoolean(CultureInfo.InvariantCulture);
		}

		// Any boxed number, or a numeric string, converted to int.
		public static int UnboxInt32(object value)
		{
			if (value is int) return (int)value;
			return ((IConvertible)value).ToInt32(CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value)
		{
			if (value is float) return (float)value;
			return ((IConvertible)value).ToSingle(CultureInfo.InvariantCulture);
		}

		private static bool IsNumeric(object value)
		{
			return value != null && IsNumericType(value.GetType());
		}

		private static bool IsNumericType(Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
				case TypeCode.Char:
					return !t.IsEnum;
				default:
					return false;
			}
		}

		// The rank of the type two numbers are combined in: 0 int, 1 long, 2 float, 3 double, 4 decimal.
		private static int Rank(object value)
		{
			switch (Type.GetTypeCode(value.GetType()))
			{
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
					return 1;
				case TypeCode.Single:
					return 2;
				case TypeCode.Double:
					return 3;
				case TypeCode.Decimal:
					return 4;
				default:
					return 0;
			}
		}

		private static int CompareNumbers(object lhs, object rhs)
		{
			int rank = Math.Max(Rank(lhs), Rank(rhs));
			if (rank == 4) return ToDecimal(lhs).CompareTo(ToDecimal(rhs));
			if (rank >= 2) return ToDouble(lhs).CompareTo(ToDouble(rhs));
			return ToLong(lhs).CompareTo(ToLong(rhs));
		}

		private static long ToLong(object value)
		{
			return Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		private static double ToDouble(object value)
		{
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private static decimal ToDecimal(object value)
		{
			return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
		}

		private static string TypeName(object value)
		{
			return value == null ? "null" : value.GetType().FullName;
		}

		// A public static op_Implicit or op_Explicit, declared on either type, from the value's type (or a
		// base of it) to exactly toType.
		private static MethodInfo FindConversion(Type from, Type toType)
		{
			MethodInfo found = FindConversionOn(toType, from, toType, "op_Implicit")
				?? FindConversionOn(from, from, toType, "op_Implicit")
				?? FindConversionOn(toType, from, toType, "op_Explicit")
				?? FindConversionOn(from, from, toType, "op_Explicit");
			return found;
		}

		private static MethodInfo FindConversionOn(Type declaring, Type from, Type toType, string name)
		{
			for (Type t = declaring; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.ReturnType != toType) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from)) return m;
				}
			}
			return null;
		}

		// A public static operator method (op_Equality, op_Addition, ...) declared on the type of either
		// operand or a base of it, whose parameters accept both operands.
		private static MethodInfo FindBinaryOperator(string name, object lhs, object rhs)
		{
			MethodInfo m = null;
			if (lhs != null) m = FindBinaryOperatorOn(lhs.GetType(), name, lhs, rhs);
			if (m == null && rhs != null) m = FindBinaryOperatorOn(rhs.GetType(), name, lhs, rhs);
			return m;
		}

		private static MethodInfo FindBinaryOperatorOn(Type declaring, string name, object lhs, object rhs)
		{
			for (Type t = declaring; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 2 && Accepts(ps[0].ParameterType, lhs) && Accepts(ps[1].ParameterType, rhs)) return m;
				}
			}
			return null;
		}

		private static bool Accepts(Type parameterType, object value)
		{
			if (value == null) return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
			return parameterType.IsInstanceOfType(value);
		}
	}
}
