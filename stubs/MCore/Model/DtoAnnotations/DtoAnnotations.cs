// Part of the stand-in for the unavailable MCore framework: attributes that drive Dto2Model/Model2Dto.
using System;

namespace MCore.Model.DtoAnnotations
{
    /// <summary>The member gets no form element.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class FormIgnoreAttribute : Attribute
    {
    }

    /// <summary>A complex-typed property is one field (a combo of objects or a list), not a nested group.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FormLeafTypeAttribute : Attribute
    {
    }

    /// <summary>The field must not be empty.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FormRequiredAttribute : Attribute
    {
    }

    /// <summary>The field is a foreign key and must select an item (not 0).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredKeyAttribute : Attribute
    {
    }

    /// <summary>Resource id of the field label.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LabelTextIdAttribute : Attribute
    {
        /// <summary>Label of resource id <paramref name="id"/>.</summary>
        public LabelTextIdAttribute(string id)
        {
            Id = id;
        }

        /// <summary>The resource id.</summary>
        public string Id { get; }
    }

    /// <summary>Resource id of the field tooltip.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class TooltipIdAttribute : Attribute
    {
        /// <summary>Tooltip of resource id <paramref name="id"/>.</summary>
        public TooltipIdAttribute(string id)
        {
            Id = id;
        }

        /// <summary>The resource id.</summary>
        public string Id { get; }
    }

    /// <summary>Value (as invariant text) the field takes when it is emptied.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DefaultAttribute : Attribute
    {
        /// <summary>Default <paramref name="value"/>.</summary>
        public DefaultAttribute(string value)
        {
            Value = value;
        }

        /// <summary>The default value as text.</summary>
        public string Value { get; }
    }

    /// <summary>The text is used as a file or directory name and must not contain characters invalid there.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FilenameAttribute : Attribute
    {
        /// <summary>With <paramref name="allowSlash"/> a '/' is accepted (the user of the name replaces it).</summary>
        public FilenameAttribute(bool allowSlash)
        {
            AllowSlash = allowSlash;
        }

        /// <summary>Whether '/' is accepted.</summary>
        public bool AllowSlash { get; }
    }

    /// <summary>Minimum number of items of a list field.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FormMinItemsAttribute : Attribute
    {
        /// <summary>At least <paramref name="count"/> items.</summary>
        public FormMinItemsAttribute(int count)
        {
            Count = count;
        }

        /// <summary>The minimum count.</summary>
        public int Count { get; }
    }
}
