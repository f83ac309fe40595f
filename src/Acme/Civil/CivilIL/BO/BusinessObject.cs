/*
 * Holds validation rules that subclasses register, and checks the object against them, collecting
 * the error text of each rule that fails.
 */
using Acme.Civil.CivilIL.BO.BusinessRules;

using System;
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public abstract class BusinessObject
    {
        List<BusinessRule> rules = new List<BusinessRule>();
        List<String> errors = new List<String>();

        public List<String> Errors
        {
            get => errors;
        }

        protected void AddRule(BusinessRule rule)
        {
            rules.Add(rule);
        }

        public bool IsValid()
        {
            // Cleared on each call, so Errors reflects only the latest check.
            errors.Clear();
            foreach (BusinessRule rule in rules)
            {
                if (!rule.Validate(this))
                    errors.Add(rule.Error);
            }
            return errors.Count == 0;
        }
    }
}
