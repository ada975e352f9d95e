/*
 * Holds one bindable value with a list of rules; Validate runs each rule against the current
 * value, collects the messages of the failing ones into ValidationErrors and sets IsValid when
 * none failed. Every property-change notification, not only the one for Value, also invokes
 * ActionOnValueChange with the current value, so a single Validate call fires that callback three
 * times: for ValidationErrors, IsValid and ValidationErrors again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LORVINOR.Forms
{
    public class ValidatableObject<T> : ExtendedBindableObject
    {
        readonly List<IValidationRule<T>> validationRules;
        T value;
        bool isValid;
        List<string> validationErrors;
        Action<T> actionOnValueChange;

        public ValidatableObject()
        {
            // Value is assigned before the lists exist; the notification it raises only reaches
            // ActionOnValueChange, which is still null here.
            Value = default(T);
            validationErrors = new List<string>();
            validationRules = new List<IValidationRule<T>>();
            // isValid starts true, so an object that was never validated reads as valid.
            isValid = true;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            ActionOnValueChange?.Invoke(Value);
        }

        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        public Action<T> ActionOnValueChange
        {
            get => actionOnValueChange;
            set => actionOnValueChange = value;
        }

        public List<string> ValidationErrors
        {
            get => validationErrors;
            set
            {
                validationErrors = value;
                RaisePropertyChanged(() => ValidationErrors);
            }
        }

        public List<IValidationRule<T>> ValidationRules
        {
            get => validationRules;
        }

        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool Validate()
        {
            // Empties the list currently held before a new one replaces it, so anyone still
            // holding the old list sees it cleared.
            ValidationErrors.Clear();
            // The query is lazy and runs once inside ToList, so each rule's Check is called
            // exactly once per Validate, which matters for rules whose Check changes their own
            // state.
            IEnumerable<string> errors = ValidationRules.Where(v => !v.Check(Value))
                                                        .Select(v => v.ValidationMessage);
            ValidationErrors = errors.ToList();
            IsValid = !ValidationErrors.Any();
            OnPropertyChanged(nameof(ValidationErrors));
            return IsValid;
        }
    }
}
