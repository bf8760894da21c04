// Stand-in for the Boo runtime (Boo.Lang.dll) that scripts converted from UnityScript call into: the
// late-bound helpers of Boo.Lang.Runtime.RuntimeServices that the converted code uses - equality of boxed
// values, coercion, binary operators on boxed values with numeric promotion, unboxing to float and string
// concatenation. Declaring Boo.Lang.Runtime also makes the namespace Boo.Lang exist for the files that
// import it.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// ---- string concatenation -------------------------------------------------------------

		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		// ---- unboxing -----------------------------------------------------------------------------

		/// <summary>The boxed number as a float (any numeric type is converted).</summary>
		public static float UnboxSingle(object value)
		{
			if (value is float f)
				return f;
			if (value == null)
				throw new NullReferenceException("Cannot unbox null to float.");
			if (IsNumeric(value) || value is char || value is bool || value is Enum)
				return Convert.ToSingle(value, CultureInfo.InvariantCulture);
			return (float)Coerce(value, typeof(float));
		}

		// ---- coercion -----------------------------------------------------------------------------

		/// <summary>
		/// The value as the given type: itself if it already is one, a numeric/enum conversion for
		/// primitive values, else a user-defined implicit or explicit conversion operator.
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			if (toType == null)
				throw new ArgumentNullException(nameof(toType));
			if (value == null || toType == typeof(object) || toType.IsInstanceOfType(value))
				return value;
			Type target = Nullable.GetUnderlyingType(toType) ?? toType;
			if (target.IsEnum && (IsNumeric(value) || value is Enum))
				return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			if ((IsNumeric(value) || value is char || value is bool || value is Enum) && IsConvertibleTarget(target))
				return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			MethodInfo conversion = FindConversion(value.GetType(), target);
			if (conversion != null)
				return conversion.Invoke(null, new object[] { value });
			throw new InvalidCastException("Cannot coerce " + value.GetType().FullName + " to " + toType.FullName + ".");
		}

		// ---- equality -----------------------------------------------------------------------------

		/// <summary>
		/// Boo's == on boxed values: numbers compare by value across types (1 == 1.0f), a user-defined
		/// == is used when a type has one (so a destroyed UnityEngine.Object equals null), else Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if (lhs != null && rhs != null && IsNumeric(lhs) && IsNumeric(rhs))
				return CompareNumbers(lhs, rhs) == 0;
			MethodInfo op = FindOperator("op_Equality", lhs, rhs);
			if (op != null)
				return (bool)op.Invoke(null, new[] { lhs, rhs });
			if (lhs == null || rhs == null)
				return false;
			return lhs.Equals(rhs);
		}

		// ---- binary operators ---------------------------------------------------------------------

		/// <summary>
		/// Applies the named operator (op_Addition, op_Subtraction, op_Multiply, op_Division,
		/// op_Modulus, comparisons, bitwise ops) to two boxed values. Numbers are promoted as in C#
		/// (int op float gives float, and so on); string + anything concatenates; other types use
		/// their user-defined operator.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == null)
				throw new ArgumentNullException(nameof(operatorName));
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			if (operatorName == "op_Equality")
				return EqualityOperator(lhs, rhs);
			if (operatorName == "op_Inequality")
				return !EqualityOperator(lhs, rhs);
			if (lhs != null && rhs != null && IsNumeric(lhs) && IsNumeric(rhs))
				return NumericOperator(operatorName, lhs, rhs);
			MethodInfo op = FindOperator(operatorName, lhs, rhs);
			if (op != null)
			{
				ParameterInfo[] ps = op.GetParameters();
				return op.Invoke(null, new[] { CoerceArgument(lhs, ps[0].ParameterType), CoerceArgument(rhs, ps[1].ParameterType) });
			}
			throw new InvalidOperationException("No operator " + operatorName + " for " + TypeName(lhs) + " and " + TypeName(rhs) + ".");
		}

		// ---- helpers ------------------------------------------------------------------------------

		enum NumKind { Int, Long, ULong, Single, Double, Decimal }

		static bool IsNumeric(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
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
					return !(o is Enum);
				default:
					return false;
			}
		}

		static bool IsConvertibleTarget(Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Boolean:
				case TypeCode.Char:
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
					return !t.IsEnum;
				default:
					return false;
			}
		}

		static NumKind KindOf(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Single: return NumKind.Single;
				case TypeCode.Double: return NumKind.Double;
				case TypeCode.Decimal: return NumKind.Decimal;
				case TypeCode.UInt64: return NumKind.ULong;
				case TypeCode.Int64:
				case TypeCode.UInt32: return NumKind.Long;
				default: return NumKind.Int;
			}
		}

		// C#'s binary numeric promotion, with decimal mixed with float/double done as double.
		static NumKind Promote(object lhs, object rhs)
		{
			NumKind a = KindOf(lhs), b = KindOf(rhs);
			if (a == NumKind.Decimal && b == NumKind.Decimal)
				return NumKind.Decimal;
			if (a == NumKind.Decimal || b == NumKind.Decimal)
				return (a == NumKind.Single || a == NumKind.Double || b == NumKind.Single || b == NumKind.Double) ? NumKind.Double : NumKind.Decimal;
			if (a == NumKind.Double || b == NumKind.Double)
				return NumKind.Double;
			if (a == NumKind.Single || b == NumKind.Single)
				return NumKind.Single;
			if (a == NumKind.ULong || b == NumKind.ULong)
			{
				bool signed = (a != NumKind.ULong && Convert.ToDecimal(lhs) < 0) || (b != NumKind.ULong && Convert.ToDecimal(rhs) < 0);
				return signed ? NumKind.Decimal : NumKind.ULong;
			}
			if (a == NumKind.Long || b == NumKind.Long)
				return NumKind.Long;
			return NumKind.Int;
		}

		static int CompareNumbers(object lhs, object rhs)
		{
			switch (Promote(lhs, rhs))
			{
				case NumKind.Int:
				case NumKind.Long:
					return Convert.ToInt64(lhs).CompareTo(Convert.ToInt64(rhs));
				case NumKind.ULong:
					return Convert.ToUInt64(lhs).CompareTo(Convert.ToUInt64(rhs));
				case NumKind.Decimal:
					return Convert.ToDecimal(lhs).CompareTo(Convert.ToDecimal(rhs));
				case NumKind.Single:
				{
					float x = Convert.ToSingle(lhs), y = Convert.ToSingle(rhs);
					return x == y ? 0 : (x < y ? -1 : 1);
				}
				default:
				{
					double x = Convert.ToDouble(lhs), y = Convert.ToDouble(rhs);
					return x == y ? 0 : (x < y ? -1 : 1);
				}
			}
		}

		static object NumericOperator(string op, object lhs, object rhs)
		{
			switch (op)
			{
				case "op_LessThan": return Ordered(lhs, rhs) && CompareNumbers(lhs, rhs) < 0;
				case "op_LessThanOrEqual": return Ordered(lhs, rhs) && CompareNumbers(lhs, rhs) <= 0;
				case "op_GreaterThan": return Ordered(lhs, rhs) && CompareNumbers(lhs, rhs) > 0;
				case "op_GreaterThanOrEqual": return Ordered(lhs, rhs) && CompareNumbers(lhs, rhs) >= 0;
			}
			switch (Promote(lhs, rhs))
			{
				case NumKind.Int:
				{
					int x = Convert.ToInt32(lhs), y = Convert.ToInt32(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
						case "op_BitwiseAnd": return x & y;
						case "op_BitwiseOr": return x | y;
						case "op_ExclusiveOr": return x ^ y;
					}
					break;
				}
				case NumKind.Long:
				{
					long x = Convert.ToInt64(lhs), y = Convert.ToInt64(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
						case "op_BitwiseAnd": return x & y;
						case "op_BitwiseOr": return x | y;
						case "op_ExclusiveOr": return x ^ y;
					}
					break;
				}
				case NumKind.ULong:
				{
					ulong x = Convert.ToUInt64(lhs), y = Convert.ToUInt64(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
						case "op_BitwiseAnd": return x & y;
						case "op_BitwiseOr": return x | y;
						case "op_ExclusiveOr": return x ^ y;
					}
					break;
				}
				case NumKind.Single:
				{
					float x = Convert.ToSingle(lhs), y = Convert.ToSingle(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
					}
					break;
				}
				case NumKind.Double:
				{
					double x = Convert.ToDouble(lhs), y = Convert.ToDouble(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
					}
					break;
				}
				case NumKind.Decimal:
				{
					decimal x = Convert.ToDecimal(lhs), y = Convert.ToDecimal(rhs);
					switch (op)
					{
						case "op_Addition": return x + y;
						case "op_Subtraction": return x - y;
						case "op_Multiply": return x * y;
						case "op_Division": return x / y;
						case "op_Modulus": return x % y;
					}
					break;
				}
			}
			throw new InvalidOperationException("No operator " + op + " for " + TypeName(lhs) + " and " + TypeName(rhs) + ".");
		}

		// Comparisons with NaN are false, as in C#.
		static bool Ordered(object lhs, object rhs)
		{
			return !IsNaN(lhs) && !IsNaN(rhs);
		}

		static bool IsNaN(object o)
		{
			return (o is float f && float.IsNaN(f)) || (o is double d && double.IsNaN(d));
		}

		static string TypeName(object o)
		{
			return o == null ? "null" : o.GetType().FullName;
		}

		// A public static operator method with this name, declared on the left or the right operand's
		// type (or a base type), whose two parameters accept the operands.
		static MethodInfo FindOperator(string name, object lhs, object rhs)
		{
			foreach (object side in new[] { lhs, rhs })
			{
				if (side == null)
					continue;
				for (Type t = side.GetType(); t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name)
							continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length == 2 && Accepts(ps[0].ParameterType, lhs) && Accepts(ps[1].ParameterType, rhs))
							return m;
					}
				}
			}
			return null;
		}

		static bool Accepts(Type parameterType, object value)
		{
			if (value == null)
				return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
			if (parameterType.IsInstanceOfType(value))
				return true;
			// A number passed where another numeric type is expected (Vector3 * int).
			return IsNumeric(value) && IsConvertibleTarget(parameterType) && parameterType != typeof(bool) && parameterType != typeof(char);
		}

		static object CoerceArgument(object value, Type parameterType)
		{
			if (value == null || parameterType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, parameterType, CultureInfo.InvariantCulture);
		}

		// A public static op_Implicit/op_Explicit on the source or target type converting to target.
		static MethodInfo FindConversion(Type from, Type to)
		{
			foreach (Type t in new[] { from, to })
			{
				for (Type owner = t; owner != null; owner = owner.BaseType)
				{
					foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
					{
						if ((m.Name != "op_Implicit" && m.Name != "op_Explicit") || m.ReturnType != to)
							continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from))
							return m;
					}
				}
			}
			return null;
		}
	}
}
