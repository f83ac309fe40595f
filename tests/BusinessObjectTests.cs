/*
 * Checks that IsValid runs every rule added through AddRule and rebuilds Errors on each call
 * instead of appending to it: two failing calls still leave a single message, and a valid Name
 * empties the list.
 */
using Acme.Civil.CivilIL.BO;
using Acme.Civil.CivilIL.BO.BusinessRules;
using Xunit;

public class BusinessObjectTests
{
    class NameRequired : BusinessRule
    {
        public NameRequired() : base("Name", "Name is required") { }
        /// <summary>
        /// The rule reads the property named in its base call ("Name") through GetPropertyValue, so
        /// a null or empty Name fails.
        /// </summary>
        public override bool Validate(BusinessObject businessObject) =>
            !string.IsNullOrEmpty((string)GetPropertyValue(businessObject));
    }

    class ValidatedProfile : C3DProfileModel
    {
        public ValidatedProfile() { AddRule(new NameRequired()); }
    }

    [Fact]
    public void IsValid_RunsEveryRuleAndRefillsErrors()
    {
        var profile = new ValidatedProfile();
        Assert.False(profile.IsValid());
        Assert.Equal(new[] { "Name is required" }, profile.Errors);
        Assert.False(profile.IsValid());
        Assert.Single(profile.Errors);

        profile.Name = "Existing ground";
        Assert.True(profile.IsValid());
        Assert.Empty(profile.Errors);
    }
}
