/*
 * Checks an object against the ValidationAttribute annotations on its properties, including
 * attributes supplied through an associated metadata type. The valid method lazily yields one
 * formatted message for each failing attribute. Validate turns those messages into a
 * ValidationResult that records whether any exist and keeps the first one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TELBENIX.Framework.Validation.DataAnnotation
{
    public class DataAnnotationValidation : IValidation
    {
        private IEnumerable<string> valid(Type t, object o)

        {
             // This provider also reads attributes from a class named by MetadataTypeAttribute, so
             // annotations placed on a companion metadata class are checked too.
             var tProvider = new AssociatedMetadataTypeTypeDescriptionProvider(t);
            var tDescriptor = tProvider.GetTypeDescriptor(t);            
            var pDescriptors = tDescriptor.GetProperties();
            foreach (PropertyDescriptor p in pDescriptors)
            {
                foreach (var v in p.Attributes.OfType<ValidationAttribute>())
                {
                    // For example, a Required attribute on Name with a null value fails and yields
                    // its message formatted with "Name".
                    if (!v.IsValid(p.GetValue(o)))
                    {
                        yield return v.FormatErrorMessage(p.Name);
                    }
                }
            }
        }

        public IValidationResult Validate(Type type, object target)
        {
            // The sequence is lazy, so each Count and FirstOrDefault below runs the attribute
            // checks again.
            IEnumerable<string> enumerable = valid(type, target);
            ValidationResult validationResult = new ValidationResult();
            validationResult.SetIsValid(enumerable.Count() == 0);
            if (enumerable.Count() > 0)
            {
                validationResult.SetMessage(enumerable.FirstOrDefault());
            }
            return validationResult;           
        }

        public IValidationResult Validate<T>(T target)
        {
            // Uses the compile-time type T, so a derived object passed as its base type is checked
            // only against the base type's properties.
            return Validate(typeof (T), target);
        }
    }

    
}
