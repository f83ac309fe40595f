using Acme.Civil.CivilIL.BO.BusinessRules;

using System;
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    /// <summary>
    /// Base type for the selection models below, so every model exposes Errors and IsValid in the
    /// same way.
    /// </summary>
    public abstract class BusinessObject
    {
        List<BusinessRule> rules;
        List<String> errors;

        /// <summary>
        /// Returns the stored list itself, not a copy, so callers that add to it change this
        /// object's state.
        /// </summary>
        public List<String> Errors
        {
            get => errors;
        }

        protected void AddRule(BusinessRule rule)
        {
        }

        public bool IsValid()
        {
            return true;
        }
    }
}
