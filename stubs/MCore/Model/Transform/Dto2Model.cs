// Part of the stand-in for the unavailable MCore framework: builds forms from DTOs by reflection.
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using MCore.Model.DtoAnnotations;
using MCore.Model.FormElements;
using MCore.Utils;

namespace MCore.Model.Transform
{
    /// <summary>
    /// Creates form elements from objects: a <see cref="FormGroup"/> with one element per public
    /// property of a DTO, driven by the DtoAnnotations attributes and by [Required], [MaxLength]
    /// and [Range] of System.ComponentModel.DataAnnotations.
    /// </summary>
    public static class Dto2Model
    {
        /// <summary>
        /// A group with one element per public instance property of <paramref name="dto"/> without
        /// [FormIgnore], in declaration order: a <see cref="FormField{T}"/> of the property type for
        /// strings, value types, lists and [FormLeafType] properties, a nested group for other classes.
        /// </summary>
        public static FormGroup CreateFormGroup(object dto)
        {
            FormGroup group = new FormGroup();
            foreach (PropertyInfo property in dto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0 && !property.IsDefined(typeof(FormIgnoreAttribute)))
                {
                    group.Properties.Add(property.Name, CreateElement(property, property.GetValue(dto)));
                }
            }
            return group;
        }

        /// <summary>A <see cref="FormDictionary"/> for a dictionary (an element per entry), otherwise a <see cref="FormField{T}"/> of the value's type.</summary>
        public static FormElement CreateFormElement(object value)
        {
            if (value is IDictionary dictionary)
            {
                FormDictionary formDictionary = new FormDictionary();
                foreach (DictionaryEntry entry in dictionary)
                {
                    formDictionary.Items[entry.Key.ToString()] = CreateFormElement(entry.Value);
                }
                return formDictionary;
            }
            return CreateField(value?.GetType() ?? typeof(object), value);
        }

        private static FormElement CreateElement(PropertyInfo property, object value)
        {
            Type type = property.PropertyType;
            bool isGroup = type.IsClass && type != typeof(string) && !typeof(IEnumerable).IsAssignableFrom(type)
                && !property.IsDefined(typeof(FormLeafTypeAttribute));
            FormElement element = isGroup ? CreateFormGroup(value ?? Activator.CreateInstance(type)) : CreateField(type, value);
            element.LabelText = property.GetCustomAttribute<LabelTextIdAttribute>()?.Id.GetResourceText();
            element.ToolTip = property.GetCustomAttribute<TooltipIdAttribute>()?.Id.GetResourceText();
            if (element is FormField field)
            {
                field.IsEditable = property.GetSetMethod() != null;
                field.IsRequiredKey = property.IsDefined(typeof(RequiredKeyAttribute));
                field.IsRequired = field.IsRequiredKey || property.IsDefined(typeof(FormRequiredAttribute)) || property.IsDefined(typeof(RequiredAttribute));
                field.MaxLength = property.GetCustomAttribute<MaxLengthAttribute>()?.Length ?? 0;
                field.MinItems = property.GetCustomAttribute<FormMinItemsAttribute>()?.Count ?? 0;
                field.Range = property.GetCustomAttribute<RangeAttribute>();
                field.Filename = property.GetCustomAttribute<FilenameAttribute>();
                field.DefaultValue = field.Coerce(property.GetCustomAttribute<DefaultAttribute>()?.Value);
            }
            return element;
        }

        private static FormField CreateField(Type type, object value)
        {
            return (FormField)Activator.CreateInstance(typeof(FormField<>).MakeGenericType(type), new[] { value });
        }
    }
}
