/*
 * Edits one text value that has a fixed default beside it, with a length limit and optional
 * numeric validation. The string indexer validates only SpecifiedValue. It resets IsValid and
 * HasError first, then flags text that does not parse as a number. A blank value passes, so
 * leaving the field empty is always accepted.
 */
using System.ComponentModel;



namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis

{

    public class DefaultValueEditor : BaseVm

    {

        private readonly string _defaultValue;

        private string _specifiedValue;



        /// <summary>
        /// Leaves both fields null and MaxLength at zero.
        /// </summary>
        public DefaultValueEditor()

        {

        }



        public DefaultValueEditor(string defaultValue, int maxLength = 255)

        {

            _defaultValue = defaultValue;

            // Starts empty rather than null, so the blank check in the indexer lets it through
            // until the user types.
            _specifiedValue = string.Empty;

            MaxLength = maxLength;

        }



        public string DefaultValue

        {

            get

            {

                return _defaultValue;

            }

        }



        public int MaxLength { get; set; }



        public string SpecifiedValue

        {

            get

            {

                return _specifiedValue;

            }



            set

            {

                _specifiedValue = value;

                NotifyPropertyChanged(nameof(SpecifiedValue));

            }

        }



        public bool NumericValidationRequired { get; set; }



        /// <summary>
        /// Returns an empty string for valid input or for any other property name, and the
        /// localized error text otherwise.
        /// </summary>
        public override string this[string propertyName]

        {

            get

            {

                if (propertyName == nameof(SpecifiedValue))

                {

                    IsValid = true;

                    HasError = false;

                    if (NumericValidationRequired)

                    {

                        double value;

                        if (!string.IsNullOrWhiteSpace(SpecifiedValue))

                        {

                            // double.TryParse uses the current culture, so "3.5" passes and "12a"
                            // fails with IsValid false.
                            if (!double.TryParse(SpecifiedValue, out value))

                            {

                                IsValid = false;

                                HasError = true;

                                return Resources.Strings.ResourceManager.GetString("ErrorMessage_InvalidNumber");

                            }

                        }

                    }

                }



                return string.Empty;

            }

        }

    }

}
