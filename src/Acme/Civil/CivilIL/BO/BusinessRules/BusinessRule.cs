using System;
using System.Reflection;

namespace Acme.Civil.CivilIL.BO.BusinessRules
{
    /// <summary>
    /// Represents a business rule that tests if the provided object
    /// complies with the rule or not
    /// </summary>
    public abstract class BusinessRule
    {
        #region Private Fields

        private string property;
        private string error;

        #endregion

        #region Properties

        /// <summary>
        /// The business object property that this business rule applies to.
        /// </summary>
        public string Property
        {
            get
            {
                return this.property;
            }
            // Unlike the constructors, the setter does not reject null or empty names.
            set
            {
                this.property = value;
            }
        }

        /// <summary>
        /// When the business rule fails, this explains why
        /// </summary>
        public string Error
        {
            get
            {
                return this.error;
            }
            // Error may stay null when the one-argument constructor was used. Callers displaying
            // it must allow for that.
            set
            {
                this.error = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that sets the name of the property the business
        /// rule applies to.
        /// </summary>
        /// <param name="property">the property that the business rule applies to</param>
        public BusinessRule(string property)
        {
            // An empty name is treated the same as null. Both throw ArgumentNullException, and the
            // exception carries no parameter name.
            if (property == null || property.Equals(""))
                throw new ArgumentNullException();
            this.property = property;
        }

        /// <summary>
        /// Constructor that sets the name of the property the business
        /// rule applies and sets the error message
        /// </summary>
        /// <param name="property">the property that the business rule applies to</param>
        /// <param name="error">the error to display when the business rule fails</param>
        public BusinessRule(string property, string error)
        {
            // Same name check as the single-argument constructor. Error is stored as given, null
            // included.
            if (property == null || property.Equals(""))
                throw new ArgumentNullException();
            this.property = property;
            this.error = error;
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Tests a BusinessObject for compliance with the business rule defined by
        /// the concrete subclass.
        /// </summary>
        public abstract bool Validate(BusinessObject businessObject);

        #endregion

        #region Methods

        /// <summary>
        /// Gets the value of the property that this business rule applies to
        /// from the specified business object.
        /// </summary>
        protected object GetPropertyValue(BusinessObject businessObject)
        {
            // Looks up a public instance property by exact, case-sensitive name on the object's
            // runtime type, so properties declared on subclasses are found.
            PropertyInfo propertyInfo = businessObject.GetType().GetProperty(this.property);
            // Returns the value boxed as object. Value-type properties such as bool or double need
            // unboxing by the caller.
            return propertyInfo.GetValue(businessObject, null);
        }

        #endregion

    }
}
