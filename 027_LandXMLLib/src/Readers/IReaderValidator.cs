/*
 * Runs a named validator on an object and keeps FluentValidation results in a list.
 */
using FluentValidation.Results;
using System.Collections.Generic;

namespace LandXmlLib.Readers
{
    public interface IReaderValidator
    {
        IList<ValidationResult> ValidationResults { get; }
        void Validate(string validatorName, object obj);
    }
}
