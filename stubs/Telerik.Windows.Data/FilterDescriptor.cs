// Stand-in for Telerik UI for WPF's FilterDescriptor: one condition on one member of an item.
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace Telerik.Windows.Data
{
    public class FilterDescriptor : IFilterDescriptor
    {
        /// <summary>The Value of a descriptor that was never given one (compared by reference).</summary>
        public static readonly object UnsetValue = new Unset();

        public FilterDescriptor()
        {
            Operator = FilterOperator.IsEqualTo;
            Value = UnsetValue;
        }

        public string Member { get; set; }
        public Type MemberType { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public bool IsCaseSensitive { get; set; }

        /// <summary>
        /// Reads the member (a DataRow by row[Member], other items by property or field), turns DBNull
        /// into null, converts it to MemberType and applies Operator against Value. A descriptor
        /// without a member, or without a value for an operator that needs one, gives the constant true.
        /// </summary>
        public Expression CreateFilterExpression(Expression instance)
        {
            bool needsValue = Operator < FilterOperator.IsNull; // IsNull, IsNotNull, IsEmpty, IsNotEmpty come last and ignore Value
            if (String.IsNullOrEmpty(Member) || (needsValue && Value == UnsetValue))
                return Expression.Constant(true);

            Type type = MemberType == null ? null : (Nullable.GetUnderlyingType(MemberType) ?? MemberType);
            object value = Value == UnsetValue ? null : Value;
            try { value = ConvertTo(value, type); }
            catch (Exception) { } // compared as given
            MethodInfo matches = typeof(FilterDescriptor).GetMethod("Matches", BindingFlags.NonPublic | BindingFlags.Static);
            return Expression.Call(matches, Expression.Convert(ReadMember(instance, Member), typeof(object)),
                Expression.Constant(Operator), Expression.Constant(value, typeof(object)),
                Expression.Constant(type, typeof(Type)), Expression.Constant(IsCaseSensitive));
        }

        public override string ToString()
        {
            string value = Value == UnsetValue ? "(unset)" : Value == null ? "(null)" : "'" + Convert.ToString(Value, CultureInfo.InvariantCulture) + "'";
            return Member + " " + Operator + " " + value + (IsCaseSensitive ? " (case-sensitive)" : "");
        }

        private static Expression ReadMember(Expression instance, string member)
        {
            Type type = instance.Type;
            if (typeof(DataRow).IsAssignableFrom(type) || typeof(DataRowView).IsAssignableFrom(type))
                return Expression.MakeIndex(instance, type.GetProperty("Item", new[] { typeof(string) }), new[] { Expression.Constant(member) });
            if (type.GetProperty(member) != null || type.GetField(member) != null)
                return Expression.PropertyOrField(instance, member);
            // Not known from the static type (e.g. T = object): looked up on the item when tested.
            return Expression.Call(typeof(FilterDescriptor).GetMethod("ReadAtRuntime", BindingFlags.NonPublic | BindingFlags.Static),
                Expression.Convert(instance, typeof(object)), Expression.Constant(member));
        }

        private static object ReadAtRuntime(object item, string member)
        {
            if (item is DataRow) return ((DataRow)item)[member];
            if (item is DataRowView) return ((DataRowView)item)[member];
            PropertyInfo property = item.GetType().GetProperty(member);
            if (property != null) return property.GetValue(item, null);
            FieldInfo field = item.GetType().GetField(member);
            if (field != null) return field.GetValue(item);
            throw new ArgumentException("The item has no member '" + member + "'.");
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type == null || type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (type.IsEnum)
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()))
                return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            return value;
        }

        private static bool Matches(object item, FilterOperator op, object value, Type type, bool caseSensitive)
        {
            item = item is DBNull ? null : ConvertTo(item, type);
            CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;
            CompareOptions options = caseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase;
            string text = item == null ? null : Convert.ToString(item, CultureInfo.CurrentCulture);
            string valueText = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            switch (op)
            {
                case FilterOperator.IsNull: return item == null;
                case FilterOperator.IsNotNull: return item != null;
                case FilterOperator.IsEmpty: return text == "";
                case FilterOperator.IsNotEmpty: return !String.IsNullOrEmpty(text);
                case FilterOperator.StartsWith: return text != null && compare.IsPrefix(text, valueText, options);
                case FilterOperator.EndsWith: return text != null && compare.IsSuffix(text, valueText, options);
                case FilterOperator.Contains: return text != null && compare.IndexOf(text, valueText, options) >= 0;
                case FilterOperator.DoesNotContain: return text == null || compare.IndexOf(text, valueText, options) < 0;
                case FilterOperator.IsContainedIn: return text != null && compare.IndexOf(valueText, text, options) >= 0;
                case FilterOperator.IsNotContainedIn: return text == null || compare.IndexOf(valueText, text, options) < 0;
            }
            int? order = Compare(item, value, compare, options);
            switch (op)
            {
                case FilterOperator.IsEqualTo: return order == 0;
                case FilterOperator.IsNotEqualTo: return order != 0;
                case FilterOperator.IsLessThan: return order < 0;
                case FilterOperator.IsLessThanOrEqualTo: return order <= 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return order >= 0;
                case FilterOperator.IsGreaterThan: return order > 0;
            }
            return false;
        }

        /// <summary>The order of a against b; null when they cannot be ordered (one of them null, or unrelated types).</summary>
        private static int? Compare(object a, object b, CompareInfo compare, CompareOptions options)
        {
            if (a == null || b == null)
                return a == null && b == null ? 0 : (int?)null;
            if (a is string || b is string)
                return compare.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), options);
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a is IComparable)
            {
                try { return ((IComparable)a).CompareTo(ConvertTo(b, a.GetType())); }
                catch (Exception) { }
            }
            return a.Equals(b) ? 0 : (int?)null;
        }

        private static bool IsNumber(object o)
        {
            return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint || o is long
                || o is ulong || o is float || o is double || o is decimal;
        }

        private sealed class Unset
        {
            public override string ToString() { return "{UnsetValue}"; }
        }
    }
}
