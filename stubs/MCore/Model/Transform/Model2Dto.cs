// Part of the stand-in for the unavailable MCore framework: writes form values back into DTOs.
using System;
using System.Collections.Generic;
using System.Reflection;
using MCore.Model.FormElements;

namespace MCore.Model.Transform
{
    /// <summary>
    /// The reverse of <see cref="Dto2Model"/>.
    /// </summary>
    public static class Model2Dto
    {
        /// <summary>
        /// Copies the values of the fields of <paramref name="formGroup"/> into the public settable
        /// properties of <paramref name="dto"/> with the same names (nested groups into the nested
        /// object, which is then assigned back); elements without such a property are skipped.
        /// </summary>
        public static void SetDto(object dto, FormGroup formGroup)
        {
            foreach (KeyValuePair<string, FormElement> entry in formGroup.Properties)
            {
                PropertyInfo property = dto.GetType().GetProperty(entry.Key);
                if (property?.GetSetMethod() == null)
                {
                    continue;
                }
                if (entry.Value is FormGroup group)
                {
                    object value = property.GetValue(dto) ?? Activator.CreateInstance(property.PropertyType);
                    SetDto(value, group);
                    property.SetValue(dto, value);
                }
                else if (entry.Value is FormField field)
                {
                    property.SetValue(dto, field.Value);
                }
            }
        }
    }
}
