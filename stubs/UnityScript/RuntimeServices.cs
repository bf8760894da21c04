// Stand-in for the Boo runtime (Boo.Lang.dll) that scripts converted from UnityScript call into: the
// late-bound helpers of Boo.Lang.Runtime.RuntimeServices that the converted code uses - equality of boxed
// values, coercion, arithmetic on boxed numbers, unboxing to float and string concatenation. Declaring
// Boo.Lang.Runtime also makes the namespace Boo.Lang exist for the files that import it.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		/// <summary>The boxed number as a float.</summary>
		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The value as the given type: itself if it already is one, else a number conversion.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			if (value is IConvertible)
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType().FullName + " to " + toType.FullName + ".");
		}

		/// <summary>
		/// Boo's == on boxed values: numbers compare by value across types (1 == 1.0f), engine objects
		/// by the engine's == (a destroyed one equals null), anything else by Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
				return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			return Equals(lhs, rhs);
		}

		/// <summary>
		/// The named arithmetic operator on two boxed numbers, typed as in C#: int with int gives int,
		/// a double gives double, else float.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double x = Convert.ToDouble(lhs, CultureInfo.InvariantCulture), y = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			double result;
			switch (operatorName)
			{
				case "op_Addition":
					result = x + y;
					break;
				case "op_Subtraction":
					result = x - y;
					break;
				case "op_Multiply":
					result = x * y;
					break;
				case "op_Division":
					result = lhs is int && rhs is int ? Math.Truncate(x / y) : x / y;
					break;
				default:
					throw new InvalidOperationException("No operator " + operatorName + ".");
			}
			if (lhs is int && rhs is int)
				return (int)result;
			if (lhs is double || rhs is double)
				return result;
			return (float)result;
		}

		static bool IsNumber(object o)
		{
			return o is int || o is float || o is double || o is long || o is short || o is byte;
		}
	}
}
