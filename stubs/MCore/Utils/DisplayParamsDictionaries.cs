// Part of the stand-in for the unavailable MCore framework: read-only display tables and their builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MCore.Utils
{
    /// <summary>Read-only table enum value -> display params, in insertion order.</summary>
    public class EnumValueToDisplayParamsDictionary : ReadOnlyDictionary<Enum, EnumDisplayParams>
    {
        private EnumValueToDisplayParamsDictionary(IDictionary<Enum, EnumDisplayParams> entries) : base(entries)
        {
        }

        /// <summary>The display text of <paramref name="value"/>, or its name when the table has no entry.</summary>
        public string GetDisplayText(Enum value)
        {
            return TryGetValue(value, out EnumDisplayParams p) ? p.Text : value?.ToString();
        }

        /// <summary>Collects entries (collection and index initializers), then freezes them with <see cref="ToReadOnly"/>.</summary>
        public class Builder : Dictionary<Enum, EnumDisplayParams>
        {
            /// <summary>An empty builder.</summary>
            public Builder()
            {
            }

            /// <summary>The entries of <paramref name="source"/> for the <paramref name="allowed"/> values, in their order (none when null).</summary>
            public Builder(EnumValueToDisplayParamsDictionary source, IEnumerable<Enum> allowed)
            {
                foreach (Enum value in allowed ?? Enumerable.Empty<Enum>())
                {
                    if (source.TryGetValue(value, out EnumDisplayParams p))
                    {
                        this[value] = p;
                    }
                }
            }

            /// <summary>A read-only copy of the entries.</summary>
            public EnumValueToDisplayParamsDictionary ToReadOnly()
            {
                return new EnumValueToDisplayParamsDictionary(new Dictionary<Enum, EnumDisplayParams>(this));
            }
        }
    }

    /// <summary>Read-only table string -> display params, in insertion order.</summary>
    public class EnumStringToDisplayParamsDictionary : ReadOnlyDictionary<string, EnumDisplayParams>
    {
        /// <summary>An empty table.</summary>
        public static new readonly EnumStringToDisplayParamsDictionary Empty = new Builder().ToReadOnly();

        private EnumStringToDisplayParamsDictionary(IDictionary<string, EnumDisplayParams> entries) : base(entries)
        {
        }

        /// <summary>Collects entries, then freezes them with <see cref="ToReadOnly"/>.</summary>
        public class Builder : Dictionary<string, EnumDisplayParams>
        {
            /// <summary>An empty builder.</summary>
            public Builder()
            {
            }

            /// <summary>One entry per distinct non-null value, shown as the value itself.</summary>
            public Builder(IEnumerable<string> values) : this(values, null, null)
            {
            }

            /// <summary>As <see cref="Builder(IEnumerable{string})"/>, but <paramref name="nullValue"/> is shown as <paramref name="nullText"/>.</summary>
            public Builder(IEnumerable<string> values, string nullValue, string nullText)
            {
                foreach (string value in values.Where(v => v != null))
                {
                    this[value] = new EnumDisplayParams(value == nullValue ? nullText : value);
                }
            }

            /// <summary>A read-only copy of the entries.</summary>
            public EnumStringToDisplayParamsDictionary ToReadOnly()
            {
                return new EnumStringToDisplayParamsDictionary(new Dictionary<string, EnumDisplayParams>(this));
            }
        }
    }

    /// <summary>Read-only table integer -> display params, in insertion order.</summary>
    public class IntegerToDisplayParamsDictionary : ReadOnlyDictionary<int, EnumDisplayParams>
    {
        /// <summary>An empty table.</summary>
        public static new readonly IntegerToDisplayParamsDictionary Empty = new Builder(Enumerable.Empty<int>(), 0, null).ToReadOnly();

        private IntegerToDisplayParamsDictionary(IDictionary<int, EnumDisplayParams> entries) : base(entries)
        {
        }

        /// <summary>Collects entries, then freezes them with <see cref="ToReadOnly"/>.</summary>
        public class Builder : Dictionary<int, EnumDisplayParams>
        {
            /// <summary>One entry per distinct value, shown as the number; <paramref name="nullValue"/> is shown as <paramref name="nullText"/>.</summary>
            public Builder(IEnumerable<int> values, int nullValue, string nullText)
            {
                foreach (int value in values)
                {
                    this[value] = new EnumDisplayParams(value == nullValue ? nullText : value.ToString());
                }
            }

            /// <summary>One entry per item: the key is its int property <paramref name="valueProperty"/>, the text its property <paramref name="displayProperty"/>.</summary>
            public Builder(IEnumerable items, string valueProperty, string displayProperty)
            {
                foreach (object item in items)
                {
                    Type type = item.GetType();
                    this[(int)type.GetProperty(valueProperty).GetValue(item)] = new EnumDisplayParams(type.GetProperty(displayProperty).GetValue(item)?.ToString());
                }
            }

            /// <summary>A read-only copy of the entries.</summary>
            public IntegerToDisplayParamsDictionary ToReadOnly()
            {
                return new IntegerToDisplayParamsDictionary(new Dictionary<int, EnumDisplayParams>(this));
            }
        }
    }

    /// <summary>Default display tables.</summary>
    public static class EnumUtil
    {
        /// <summary>Texts of bool values, keyed by <see cref="bool.ToString()"/> ("True"/"False").</summary>
        public static readonly EnumStringToDisplayParamsDictionary DefaultBoolDisplayParams = new EnumStringToDisplayParamsDictionary.Builder
        {
            { bool.TrueString, EnumDisplayParams.FromResourceText("EnumBoolTrue") },
            { bool.FalseString, EnumDisplayParams.FromResourceText("EnumBoolFalse") }
        }.ToReadOnly();
    }
}
