using SELROZA.WearCalc.CustomUIControls;

namespace SELROZA.WearCalc.Validations
{
    /// <summary>
    /// Validates a field on demand, e.g. before a form is sent.
    /// </summary>
    public static class EntryValidator
    {
        public static bool ValidateFields(EntryValidatorBehavior validator)
        {
            return validator.Validate();
        }

        public static bool ValidateFields(CustomEntryForText field)
        {
            return field.EntryValidator.Validate();
        }
    }
}
