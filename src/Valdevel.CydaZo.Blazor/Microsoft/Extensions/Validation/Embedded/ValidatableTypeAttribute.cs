/*
 * Defines a sealed, member-less attribute that AttributeUsage restricts to classes.
 */
namespace Microsoft.Extensions.Validation.Embedded;

[global::System.AttributeUsage(global::System.AttributeTargets.Class)]
internal sealed class ValidatableTypeAttribute : global::System.Attribute;
